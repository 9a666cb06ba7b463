/*
 * Helpers for a tax-form import: a record mapping a data field to a form box, a date-to-quarter
 * calculation, and routines that check, archive and read import files. PrepareFile must run before
 * ReadUpdate, because it sets the bar's Maximum to the file length that ReadUpdate's stream
 * positions are measured against.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using IIntegration.Extensions;

namespace Syvetix
{
    /// <summary>
    /// The setters are internal, so only code in this assembly can change a value after
    /// construction.
    /// </summary>
    public class AtlasBoxMapInfo
    {
        public string DataType
        {
            get;
            internal set;
        }
        public bool Summable
        {
            get;
            internal set;
        }
        public string TFCBoxCode
        {
            get;
            internal set;
        }

        public string Type
        {
            get;
            internal set;
        }

        public AtlasBoxMapInfo(string dataType, bool summable, string tfcBoxCode, string type)
        {
            this.DataType = dataType;
            this.Summable = summable;
            this.TFCBoxCode = tfcBoxCode;
            this.Type = type;
        }
    }

    public class Common
    {
        public static int QuarterFromDate(DateTime date)
        {
            // Integer division groups months in threes: March gives (2/3)+1 = 1, April (3/3)+1 =
            // 2, and December (11/3)+1 = 4.
            return ((date.Month - 1) / 3) + 1;
        }

        public static bool FilesExist(string[] fnames)
        {
            foreach (string f in fnames)
                if (!File.Exists(f))
                    return false;
            return true;
        }

        /// <summary>
        /// Each file is renamed to its name plus ".old", replacing any earlier copy. A failure on
        /// one file makes the result false, but the loop still tries the rest.
        /// </summary>
        public static bool QuietDelete(string[] fnames)
        {
            bool success = true;
            foreach (string fname in fnames)
            {
                try
                {
                    if (File.Exists(fname + ".old"))
                    {
                        File.Delete(fname + ".old");
                    }
                    File.Move(fname, fname + ".old");
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    success = false;
                }
            }
            return success;
        }

        // this wrapper returns a string just like ReadLine
        // would, but it also updates the progbar when it 
        // gets the chance
        public static string ReadUpdate(StreamReader sr, ProgressBar prog)
        {
            string line;

            line = sr.ReadLine();
            // Position counts the bytes the reader has buffered rather than the end of this line,
            // so the bar moves in buffer-sized steps. DoEvents repaints the form only when that
            // position is an exact multiple of 100.
            prog.Value = (int)sr.BaseStream.Position;
            if (prog.Value % 100 == 0)
                Application.DoEvents();
            return line;

        }

        public static StreamReader PrepareFile(string filename, ProgressBar prog)
        {
            if (!File.Exists(filename))
            {
                throw (new Exception("Error while importing data from your accounting package (Can not locate file:" + filename + ")"));
            }
            StreamReader fs = null;
            try
            {
                fs = new StreamReader(filename);
            }
            catch (Exception ex)
            {
                throw (new Exception("Error when opening Darwin data file (" + ex.Message + ")"));
            }
            // The caller owns the returned reader and must dispose it.
            prog.Maximum = (int)fs.BaseStream.Length;
            return fs;
        }
    }
}
