using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Syvetix.WizardControl
{
    /// <summary>
    /// State shared by all pages of a wizard. SaveState writes it with BinaryFormatter to FileName
    /// when Persist is set; BeforePersist/AfterPersist let a subclass drop and restore what can't be
    /// serialised.
    /// </summary>
    [Serializable]
    public abstract class WizardState
    {
        public bool Persist;

        public abstract string FileName { get; }

        public virtual void BeforePersist() { }

        public virtual void AfterPersist() { }

        public void SaveState()
        {
            if (!Persist)
                return;
            BeforePersist();
            try
            {
                using (FileStream fs = File.Create(FileName))
                    new BinaryFormatter().Serialize(fs, this);
            }
            finally
            {
                AfterPersist();
            }
        }
    }
}
