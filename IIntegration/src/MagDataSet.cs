/*
 * Extends DataSet with constructors that count instances in a shared static counter and can skip
 * ConstructDataSet, and holds fields for XML writing and progress display.
 */
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data;
using System.Collections.Generic;

namespace Syvetix
{
    public partial class MagDataSet : DataSet
    {
        XmlTextWriter ox;
        ProgressBar prog;
        ProgressBar progtot;
        Label stage;
        bool writingSchema;
        bool wroteoi;
        public bool combined;
        public static System.IO.StreamWriter logwriter = null;
        /// <summary>
        /// Shared by all instances; every constructor except the named one increments it.
        /// </summary>
        static int refcount = 0;
        /// <summary>
        /// Stays true unless the two-argument constructor is called with construct true.
        /// </summary>
        bool hideorig = true;
        List<string> atlasTypes = new List<string>();

        public MagDataSet()
        {
            refcount++;
            ConstructDataSet();
        }

        public MagDataSet(string name) : base(name)
        {
            ConstructDataSet();
        }

        /// <summary>
        /// Passing false leaves the set unbuilt but still counted.
        /// </summary>
        public MagDataSet(bool construct)
        {
            refcount++;
            if (!construct) return;

            ConstructDataSet();
        }
        public MagDataSet(bool contruct, bool hideoriginals)
        {
            refcount++;
            if (!contruct) return;
            hideorig = hideoriginals;
            ConstructDataSet();
        }
    }
}
