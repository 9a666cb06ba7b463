using System;

namespace Syvetix
{
    /// <summary>
    /// Used to define arguments that can be set on interactions via the UI
    /// </summary>
    public class ArgDescription
    {
        /// <summary>
        /// Argument name, if setable in the UI this is what will get displayed to the user
        /// </summary>
        public string name;

        /// <summary>
        /// Desciprtion of the arg, if setable in the UI this text will get displayed as a tooltip
        /// </summary>
        public string desc;

        /// <summary>
        /// The type of argument
        /// if type is an Array<Enum>, then the UI will create a dropdown selector of choices
        /// </summary>
        public Type type;

        /// <summary>
        /// default value
        /// </summary>
        public object defvalue;

        /// <summary>
        /// Interaction argument
        /// </summary>
        public ArgDescription( string name,  Type type,  string desc)
        {
            this.name = name;
            this.type = type;
            this.desc = desc;
        }

        /// <summary>
        /// Interaction argument with default value
        /// </summary>
        public ArgDescription(string name, Type type, string desc, object defvalue):this(name, type, desc)
        {
            this.defvalue = defvalue;
        }
    }
}
