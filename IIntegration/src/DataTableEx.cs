/*
 * Extends DataTable with delimited-text import and export, merging of incoming rows by key, and
 * per-column role lists (hidden, total, filter, read-only). Import goes through Conform, which
 * builds columns from a header line and then passes the reader to AddLinesDefVals, or through
 * PrepareAndPerform with any LineConsumer (AddLines, UpdateLines, AddandCombineLines). Each parsed
 * line becomes a row through AddRow, UpdateRow or AddandCombine. UpdateRow and AddandCombine find
 * an existing row with GetUpdateRows, which looks in opthash when dohash is set and otherwise
 * selects on PrimaryKey, so one of the two must be set up before merging. AddandCombine works out
 * which MagDataSet table this instance is and sums different columns for each table.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Syvetix{

        /// <summary>
        /// Adds state that DataTable lacks: the column-role lists, the opthash row index and edit
        /// flags, alongside the row add, merge and update routines.
        /// </summary>
        public class DataTableEx : DataTable
        {
            /// <summary>
            /// When true, GetUpdateRows looks rows up in opthash by the string from
            /// GetHashCode(DataRow) instead of querying PrimaryKey, and AddRow records every added
            /// row there.
            /// </summary>
            public bool dohash;

            /// <summary>
            /// Pairs a column name with a format string; equality and hashing use only the name, so
            /// two instances with different Format values still compare equal.
            /// </summary>
            public class TotalColumn{
            public string ColumnName = "";
            public string Format = "";

            public TotalColumn(string columnname, string format){
                ColumnName = columnname;
                Format = format;
            }

            public override string ToString(){
                return ColumnName;
            }
            /// <summary>
            /// Compares ColumnName with o.ToString(), so a TotalColumn equals a plain string with
            /// the same text as well as another TotalColumn with the same name; a null o throws
            /// NullReferenceException.
            /// </summary>
            public override bool Equals(object o){
                string test = o.ToString();
                return ColumnName == test;
            }
            /// <summary>
            /// Uses the name's length so equal names give equal hashes, as Equals requires;
            /// different names of the same length, such as "Tax" and "Fee", share a hash.
            /// </summary>
            public override int GetHashCode(){
                return ColumnName.Length;
            }
            }

            /// <summary>
            /// Maps GetHashCode(DataRow) strings to rows and is filled only by AddRow while dohash
            /// is true; a later row with the same hash string replaces the earlier entry here,
            /// though both rows stay in Rows.
            /// </summary>
            public Hashtable opthash= new Hashtable();

            /// <summary>
            /// Created on the first AddHideColumn; every reader below treats null as an empty list.
            /// </summary>
            private ArrayList HideColumns;
            /// <summary>
            /// Like HideColumns, this starts null and is created by its Add method; because it is
            /// public it can also be assigned directly, and the helper methods accept null.
            /// </summary>
            public ArrayList FilterColumns;
            /// <summary>
            /// Holds TotalColumn objects rather than names; TotalColumnsContain still accepts a
            /// name because TotalColumn.Equals compares the stored name with the string's text.
            /// </summary>
            public ArrayList TotalColumns;

            public bool AllowEdit=true;
            public bool AllowNew=true;
            public bool AllowDelete=true;

            public ArrayList primchoice = new ArrayList();

            /// <summary>
            /// Created when the table is built, unlike the other role lists, so AddReadOnlyColumn
            /// appends without a null check unless code assigns null to it.
            /// </summary>
            public ArrayList ReadOnlyColumns = new ArrayList();

            public DataTableEx():base()
            {
            }

            public DataTableEx(string name):base(name)
            {
            }

            void Initialize(){
            }

            /// <summary>
            /// Writes a header line of column names, then one line per row, with fields joined by
            /// '|'. Each field is appended with a leading '|' and ToString(1, Length - 1) drops the
            /// first one; with no columns that call throws ArgumentOutOfRangeException.
            /// </summary>
            public void WriteTable(string filename){
                StreamWriter outfile = new StreamWriter(filename);
                StringBuilder str = new StringBuilder();
                foreach(DataColumn dc in Columns){
                    str.Append("|" + dc.ColumnName);
                }
                outfile.WriteLine(str.ToString(1,str.Length-1));
                // Only a capacity hint: each row's StringBuilder is sized to the previous row's
                // length, starting at 40.
                int linelength = 40;
                foreach(DataRow dr in Rows){
                    str = new StringBuilder(linelength);
                    foreach(DataColumn dc in Columns){
                        // DBNull becomes an empty field. Other values lose '|' and '\n', and '\t'
                        // and '\r' become spaces, so each row stays on one line with one field per
                        // column; for example "a|b\r\nc" is written as "ab c".
                        if(dr[dc.Ordinal] == System.DBNull.Value)
                            str.Append("|");
                        else
                            str.Append("|" + dr[dc.Ordinal].ToString().Replace("|","").Replace("\t"," ").Replace("\n","").Replace("\r"," "));

                    }
                    outfile.WriteLine(str.ToString(1,str.Length-1));
                    linelength = str.Length;
                }
                outfile.Close();
            }

            /// <summary>
            /// Fills the table by reading filename through Conform; pb must be non-null because
            /// Conform sets its Value and Maximum.
            /// </summary>
            public DataTableEx(string name, string filename, ProgressBar pb, char[] splitchars):
            base(name)
            {
                this.Conform(filename, pb,  splitchars);
            }

            /// <summary>
            /// Same, but also inserts the extraval constants at the extraind positions of every
            /// data row, as AddLinesDefVals describes.
            /// </summary>
            public DataTableEx(string name, string filename, ProgressBar pb, char[] splitchars, int[] extraind, string[] extraval):
            base(name)
            {
                this.Conform(filename, pb,  splitchars, extraind, extraval);
            }
            /// <summary>
            /// Creates an empty named table with the opthash lookup switched on or off; while
            /// dohash is true, merges do not need a primary key.
            /// </summary>
            public DataTableEx(string name, bool dohash):
            base(name){
                this.dohash=dohash;
            }

            // this should only be used when the table is a set of hashes being built up.
            public string GetHashCode(DataRow dr ){
                // Builds the lookup string used by opthash. Without a primary key it is
                // CompanyID~EmployeeID, plus ~State when that column exists, with values taken as
                // stored; with a key it joins the upper-cased key values, so key (CompanyID,
                // EmployeeID) with "ab" and "7" gives "AB~7", and Substring(1) drops the leading
                // '~'. The no-key form needs CompanyID and EmployeeID columns, or the indexer
                // throws.
                if (this.PrimaryKey == null || this.PrimaryKey.Length == 0 ){
                    string basestring = dr["CompanyID"]?.ToString() + "~" + dr["EmployeeID"]?.ToString();
                    if (dr.Table.Columns.Contains("State")) {
                        basestring = basestring + "~" + dr["State"]?.ToString();
                    }
                    return basestring;
                }
                string returnstr = "";
                foreach (DataColumn dc in PrimaryKey){
                    returnstr = returnstr + "~" + dr[dc.ColumnName].ToString().ToUpper();
                }
                return returnstr.Substring(1);
            }

            /// <summary>
            /// The Contain helpers return false while their list is still null, so they can be
            /// called before any column is registered; matching is exact, case-sensitive string
            /// equality.
            /// </summary>
            public bool HideColumnsContain ( string columnname){
                if (HideColumns==null){
                    return false;
                }
                    return HideColumns.Contains(columnname);
            }

            public bool ReadOnlyColumnsContain ( string columnname){
                if (ReadOnlyColumns==null){
                    return false;
                }

                return ReadOnlyColumns.Contains(columnname);
            }
            public bool TotalColumnsContain ( string columnname){
                if (TotalColumns==null){
                    return false;
                }
                    return TotalColumns.Contains(columnname);
            }
            public bool FilterColumnsContain ( string columnname){
                if (FilterColumns==null) {
                    return false;
                }
                return FilterColumns.Contains(columnname);
            }

           /// <summary>
           /// Registers a column to hide after checking that it exists in Columns. Duplicates are
           /// not checked, so a name added twice is stored twice and HideCount counts both.
           /// </summary>
           public void AddHideColumn (string columnname)
            {
                if (HideColumns==null) {
                    HideColumns = new ArrayList();
                }
                if (this.Columns[columnname] == null){
                    throw new Exception ("You have attempted to make '" + columnname + "' a hidden column, but the column does not exist in table '"+this.TableName+"'.");
                }
                HideColumns.Add(columnname);
            }

            /// <summary>
            /// Returns the first TotalColumn whose name matches exactly, or null when the list was
            /// never created or has no match.
            /// </summary>
            public TotalColumn GetTotalColumn(string columnname){
                if (TotalColumns==null){
                    return null;
                }
                foreach (TotalColumn c in this.TotalColumns) {
                    if (c.ColumnName == columnname ){
                        return c;
                    }
                }
                return null;
            }

            /// <summary>
            /// Throws when the named column does not exist; otherwise appends tc, with no duplicate
            /// check.
            /// </summary>
            public void AddTotalColumn (TotalColumn tc)
            {
                if (TotalColumns==null){
                    TotalColumns = new ArrayList();
                }
                if (this.Columns[tc.ColumnName] == null){
                    throw new Exception ("You have attempted to make '" + tc.ColumnName + "' a total column, but the column does not exist in table '"+this.TableName+"'.");
                }
                TotalColumns.Add(tc);
            }

            /// <summary>
            /// Throws when the column is absent; otherwise appends the name to ReadOnlyColumns.
            /// </summary>
            public void AddReadOnlyColumn (string columnname){

                  if (this.Columns[columnname] == null){
                      throw new Exception ("You have attempted to make '" + columnname + "' a total column, but the column does not exist in table '"+this.TableName+"'.");
                  }
                  this.ReadOnlyColumns.Add(columnname);
            }

            /// <summary>
            /// These getters return null rather than an empty array when nothing was ever
            /// registered, while the Count methods return 0 in that case, so check for either
            /// before iterating.
            /// </summary>
            public object[] GetHiddenColumns(){
                if (HideColumns==null)
                {
                    return null;
                }
                return HideColumns.ToArray();
            }

            public object[] GetTotalColumns(){
                if (TotalColumns==null)
                {
                    return null;
                }
                return TotalColumns.ToArray();
            }
            public int TotalCount(){
                if (TotalColumns==null) {
                    return 0;
                }
                return TotalColumns.Count;
            }
            public int HideCount(){
                if (HideColumns==null){
                    return 0;
                }
                return HideColumns.Count;
            }
             /// <summary>
             /// Follows the same rules as AddHideColumn: the list is created on first use, the
             /// column must exist, and duplicates are kept.
             /// </summary>
             public void AddFilterColumn (string columnname)
            {
                if (FilterColumns==null) {
                    FilterColumns = new ArrayList();
                }
                if (this.Columns[columnname] == null){
                    throw new Exception ("You have attempted to make '" + columnname + "' a filter column, but the column does not exist in table '"+this.TableName+"'.");
                }
                FilterColumns.Add(columnname);
            }
            public object[] GetFilterColumns(){
                if (FilterColumns==null)
                {
                    return null;
                }
                return FilterColumns.ToArray();
            }

            public int FilterCount(){
                if (FilterColumns==null)
                {
                    return 0;
                }
                return FilterColumns.Count;
            }



            /// <summary>
            /// Copies only column names and data types into a new unnamed table; rows, PrimaryKey,
            /// constraints, the role lists and dohash are not carried over.
            /// </summary>
            public DataTableEx GetNewTable(){
                DataTableEx newTable = new DataTableEx();
                for (int c = 0 ; c < Columns.Count ; c++)
                {
                    newTable.Columns.Add(this.Columns[c].ColumnName, this.Columns[c].DataType);
                }
                return newTable;
            }

            //FILE stuff
            private string ExtraHere (int place, int[] extraplaces, string[] extravals){
                // Searches extraplaces in order and returns the value at the same index of
                // extravals, or string.Empty when place is not listed. Example: extraplaces {0, 3}
                // with extravals {"X", "Y"} gives "Y" for place 3 and "" for place 1. An extra
                // value that is itself empty is read as no extra at that position.
                int c = 0;
                for (; c < extraplaces.Length ; c++)
                {
                    if (extraplaces[c] == place)
                        break;
                }
                if (c == extraplaces.Length)
                    return string.Empty;
                return extravals[c];
            }

            /// <summary>
            /// The shorter overloads pass null for anything not given, and all of them end in the
            /// six-argument Conform.
            /// </summary>
            public void Conform(string filename, ProgressBar pb, char[] splitchars){
                Conform(filename, pb, splitchars, null, null);
            }

            public void Conform(string filename, ProgressBar pb, char[] splitchars, string[] primkeynames){
                Conform(filename, pb, splitchars, null, null, primkeynames);
            }

            public void Conform(string filename, ProgressBar pb, char[] splitchars, int[] extraind, string[] extraval){
                Conform(filename, pb, splitchars, extraind, extraval, null);
            }

            /// <summary>
            /// Loads a delimited file whose first line is a header into this table: it resolves the
            /// file, adds columns and an optional key, then reads every remaining line as a row. pb
            /// must be non-null.
            /// </summary>
            public void Conform(string filename, ProgressBar pb, char[] splitchars, int[] extraind, string[] extraval, string[] primkeys){
                // If the named file is missing but the same name without underscores exists, that
                // file is read instead; for example "emp_info.txt" falls back to "empinfo.txt".
                if (!File.Exists(filename) && File.Exists(filename.Replace("_", ""))){
                    filename = filename.Replace("_", "");
                }
                StreamReader sr = null;
                try
                {
                    // Defaults to splitting on '|' and tab, so a line can mix both separators.
                    if (splitchars == null){
                        splitchars = "|\t".ToCharArray();
                    }
                    // A missing file is not an error: the method returns and the table stays as it
                    // was.
                    if (!File.Exists(filename)){
                        return;
                    }
                    try
                    {
                        sr = new StreamReader(filename);
                    }
                    catch (System.Exception e){
                        throw new Exception("Error when opening data file (" + e.Message + ")");
                    }
                    // The progress bar counts bytes, and Maximum is the stream length cast to int.
                    pb.Value = 0;
                    pb.Maximum = (int)sr.BaseStream.Length;
                    string headerline = sr.ReadLine();
                    // An empty file returns here after closing the reader, with no columns or rows
                    // added.
                    if (headerline == null){
                        sr.Close();
                        return;
                    }
                    string[] headers = headerline.Split(splitchars);
                    // One unnamed column per extra value is added first, so these columns get
                    // default names and come before the header columns.
                    if (extraind != null){
                        for (int c = 0 ; c < extraind.Length ; c++){
                            Columns.Add();
                        }
                    }
                    // Header names become columns only when the table has none yet or extras were
                    // requested; a table that already has columns keeps them, and the header line
                    // is skipped. Slashes, backslashes and apostrophes are removed from header
                    // names.
                    if (Columns.Count == 0 || (extraind != null && extraind.Length != 0)){
                        foreach (string colname in headers){
                            Columns.Add(colname.Replace("/","").Replace("\\","").Replace("'",""));
                        }
                        // Key names must match column names after that clean-up, because they are
                        // looked up in Columns.
                        if (primkeys != null && primkeys.Length != 0){
                            DataColumn[] keycols = new DataColumn[primkeys.Length];
                            for (int c = 0 ; c < primkeys.Length ; c++){
                                keycols[c] = Columns[primkeys[c]];
                            }
                            PrimaryKey = keycols;
                        }
                    }
                    // Without extras, AddLines reads the rest of the file; with extras,
                    // AddLinesDefVals splices them into each row.
                    if (extraind == null){
                        AddLines(sr, pb, splitchars);
                    } else {
                        AddLinesDefVals(sr, pb, splitchars, extraind, extraval);
                    }
                }
                catch (System.Exception)
                {
                    // Any failure closes the reader, ignores errors from Close itself, and
                    // rethrows the original exception with its stack trace intact.
                    try
                    {
                        if (sr != null){
                            sr.Close();
                        }
                    }
                    catch (System.Exception){
                    }
                    throw;
                }
                // Reached only on success; the early returns above either closed the reader
                // themselves or never opened one.
                sr.Close();
            }

            /// <summary>
            /// Reads all remaining lines into new rows with no extra values; its signature matches
            /// LineConsumer, so PrepareAndPerform can call it.
            /// </summary>
            public void AddLines(StreamReader sr, ProgressBar pb, char[] splitchars)
            {
                if (splitchars == null){
                    splitchars = "|\t".ToCharArray();
                }
                AddLinesDefVals(sr, pb,  splitchars, null, null);
            }
            /// <summary>
            /// Reads until Common.ReadUpdate returns null and skips empty lines. After any extras
            /// are spliced in, each other line must split into exactly Columns.Count fields;
            /// otherwise the reader is closed and an exception is thrown.
            /// </summary>
            public void AddLinesDefVals(StreamReader sr, ProgressBar pb, char[] splitchars, int[] extraplaces, string[] extravals)
            {
                while (true)
                {
                    string line = Common.ReadUpdate(sr,pb);
                    if (line == null)
                        break;
                    if(line == string.Empty) continue;
                    string[] strarr = line.Split(splitchars);

                    if ( extraplaces != null)
                    {
                        // Extras go at their listed positions, and file fields fill the remaining
                        // positions in order. Example: fields {"a", "b"}, extraplaces {1} and
                        // extravals {"Z"} give {"a", "Z", "b"}. A line with fewer fields than the
                        // remaining positions throws IndexOutOfRangeException here.
                        string[] newarr = new string[strarr.Length + extravals.Length];
                        int newsofar = 0;
                        for (int c = 0 ; c < newarr.Length ; c++)
                        {
                            string x = ExtraHere(c,extraplaces, extravals);
                            if (x == string.Empty)
                            {
                                newarr[c] = strarr[newsofar];
                                newsofar++;
                            }
                            else
                            {
                                newarr[c] = x;
                            }
                        }
                        strarr = newarr;
                    }
                    // On a field-count mismatch, the file name for messages comes from the
                    // reader's FileStream; if the stream is another type, the cast fails and the
                    // generic name is kept.
                    if (strarr.Length != Columns.Count)
                    {
                        string filename = "exported data file";
                        try
                        {
                            filename = Path.GetFileName(((System.IO.FileStream)(object)sr.BaseStream).Name);
                        }
                        catch (System.Exception eeee){
                            eeee.ToString();
                        }
                        // bad, but might first try with next line?
                        string firstnextlineread = sr.ReadLine();
                        // The next line has now been read. If the two lines together hold one
                        // field more than the table needs, they are treated as one record split in
                        // two: the first field of the second line is dropped and the rest are
                        // appended. Example: with 5 columns, 3 fields followed by 3 fields gives 3
                        // + 3 = 6 = 5 + 1, so the row is the 3 fields plus the second line's last
                        // 2.
                        if (firstnextlineread != null)
                        {
                            string[] s = firstnextlineread.Split(splitchars);
                            if (strarr.Length + s.Length == Columns.Count + 1){
                                // we apparently accidentally hit a \t when saving, and the \t is getting into data,
                                // resulting in the next line being added onto the previous line.
                                // compensate here, and avoid halting the process altogether.

                                try
                                {
                                    string[] s2 = new string[strarr.Length + s.Length - 1] ;
                                    strarr.CopyTo(s2,0);
                                    for (int x = 1 ; x < s.Length ; x++)
                                    {
                                        s2[x+strarr.Length-1]=s[x];
                                    }
                                    this.AddRow(s2);
                                    MagDataSet.WriteIfLogging("An unexpected character was found in the " + filename + " table, but MagNET compensated by appending the next record.  The line was: " + line);
                                    // Skips the normal AddRow below, because the merged row has
                                    // already been added.
                                    continue;
                                }
                                catch (System.Exception e){
                                    e.ToString();
                                }
                            }
                        }
                        // Reached when there was no next line, the counts did not fit a split
                        // record, or adding the merged row failed. The peeked line has been
                        // consumed in every case, and the reader is closed before the exception.
                        sr.Close();
                        MagDataSet.WriteIfLogging("Mismatch in file " + filename + ". Vals: " + strarr.Length.ToString() + " Columns count: " + this.Columns.Count.ToString() );
                        throw new Exception ("There was an incorrect amount of information in one of the records in the " + filename  + ".  There were  " + strarr.Length.ToString() + " values but the Tax Filing Center required " + Columns.Count.ToString() + ".  The line reads as follows: " + line);
                    }

                    this.AddRow(strarr);
                    // Progress updates are best effort: errors from reading Position, or from a
                    // value outside the bar's range, are swallowed.
                    try
                    {
                        int pos = (int)sr.BaseStream.Position;
                        pb.Value = pos;
                    }
                    catch (System.Exception ee4)
                    {
                        ee4.ToString();
                    }
                }

            }

            public void AddColumnRange(string[] colnames){
                foreach (string name in colnames)
                {
                    Columns.Add(name);
                }
            }
            /// <summary>
            /// Passes each validated line to UpdateRow, so rows whose key already exists are
            /// overwritten field by field instead of duplicated. The separator order "\t|" makes no
            /// difference to String.Split.
            /// </summary>
            public void UpdateLines(StreamReader sr, ProgressBar pb, char[] splitchars)
            {
                if (splitchars == null){
                    splitchars = "\t|".ToCharArray();
                }
                string[] strarr = null;
                while((strarr = GetSAfromSR(sr,pb,  splitchars)) !=null)
                {
                    this.UpdateRow(strarr);
                }
            }

            /// <summary>
            /// Works like UpdateLines, but sends each line to AddandCombine, which sums amounts
            /// into a matching row instead of overwriting it.
            /// </summary>
            public void AddandCombineLines(StreamReader sr, ProgressBar pb, char[] splitchars){
                if (splitchars == null){
                    splitchars = "\t|".ToCharArray();
                }
            string[] strarr = null;
                while(true)
                {
                    strarr = GetSAfromSR(sr, pb, splitchars);
                    if (strarr == null ){
                        break;
                    }
                    this.AddandCombine(strarr);

                }
            }

            /// <summary>
            /// Returns the next non-empty line split into fields, or null at the end of data. A
            /// line whose field count differs from Columns.Count closes the reader and throws;
            /// because that throw sits inside the try, the outer catch rewraps it, so every failure
            /// leaves this method as an "Unexpected error while reading from" exception that
            /// carries the first message.
            /// </summary>
            private string[] GetSAfromSR(StreamReader sr, ProgressBar pb, char[] splitchars)
            {
                try
                {
                    string line = string.Empty;
                    // Loops past empty lines; a null from ReadUpdate also ends the loop and is
                    // returned as null below.
                    while (line == string.Empty)
                    {
                        line = Common.ReadUpdate(sr, pb);
                    }
                    if (line == null)
                        return null;
                    string[] strarr = line.Split(splitchars);
                    if (strarr.Length != Columns.Count)
                    {
                        sr.Close();
                        string filename = "exported data file";
                        try
                        {
                            filename = Path.GetFileName(((System.IO.FileStream)(object)sr.BaseStream).Name);
                        }
                        catch (System.Exception e){
                            e.ToString();
                        }
                        throw new Exception("There was not enough information in one of the records in the " + filename + ".  There were only " + strarr.Length.ToString() + " values but the Tax Filing Center required " + Columns.Count.ToString() + ".");
                    }
                    return strarr;
                }
                catch(System.Exception e)
                {
                    string filename = "exported data file";
                    try
                    {
                        filename = Path.GetFileName(((System.IO.FileStream)(object)sr.BaseStream).Name);
                    }
                    catch (System.Exception){
                    }
                    throw new Exception("Unexpected error while reading from " + filename  +".  More information:" + e.Message);
                }

            }

            // not accurate with dohash.
            public void AddandCombine(String[] vals){
                // Copies values into a new row by position; more values than columns throws, and
                // fewer values leave the remaining columns at their default values. The row is
                // then merged by the DataRow overload.
                DataRow dr = NewRow();
                for (int c = 0 ; c < vals.Length ; c++){
                    dr[c] = vals[c];
                }
                this.AddandCombine(dr);
            }

            /// <summary>
            /// Adds dr, or folds it into the single existing row with the same key; more than one
            /// match throws. The table must belong to a MagDataSet, because DataSet is cast to it
            /// to tell which table this is, and the branches below choose which columns are summed.
            /// </summary>
            public void AddandCombine(DataRow dr){
            if( DataSet == null){
                throw new Exception ("Null dataset in add and combine");
            }

            // For EmployeeStateW2, a row is dropped without merging when both QuarterlyStateWages
            // and QuarterlyStateTaxWithheld are empty or exactly "0.00000". A DBNull in either
            // column keeps the row, and a zero written another way, such as "0", does not count as
            // zero here.
            if (DataSet != null && this == ((Syvetix.MagDataSet)DataSet).EmployeeStateW2 ){
                if (dr["QuarterlyStateWages"] != System.DBNull.Value){
                    if (dr["QuarterlyStateWages"]?.ToString()=="0.00000" || dr["QuarterlyStateWages"]?.ToString()==string.Empty){
                            if (dr["QuarterlyStateTaxWithheld"] != System.DBNull.Value){
                                if (dr["QuarterlyStateTaxWithheld"]?.ToString()=="0.00000" || dr["QuarterlyStateTaxWithheld"]?.ToString()==string.Empty){
                                        return;
                                }
                            }
                    }
                }
            }

            DataRow[] drarr = GetUpdateRows(dr);
            if (drarr.Length == 0)
            {
                this.AddRow(dr);
                return;
            }
            else
            {
                if (drarr.Length > 1){
                    throw new Exception("Can not perform combination on " + dr.Table.TableName  +" because multiple records matched query.");
                }
                else
                {
                DataRow matching = drarr[0];

                // Sums LiabilityAmount. A matching value that does not parse counts as 0.0, so ""
                // plus "20.25" gives "20.25", and "100.50" plus "20.25" gives "120.75". This
                // branch has no try, so an incoming value that does not parse throws out of
                // AddandCombine; it also has no return, and the later table checks simply do not
                // match.
                if (this == ((MagDataSet)DataSet).Liabilities)
                {
                    decimal dec = new decimal();
                    if (dr["LiabilityAmount"] != System.DBNull.Value){
                        if (dr["LiabilityAmount"]?.ToString() != string.Empty){

                            if (!decimal.TryParse(matching["LiabilityAmount"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["LiabilityAmount"]?.ToString() ?? "0.0");
                            matching["LiabilityAmount"] = dec.ToString();
                        }
                    }
                }
                // Sums the wage columns as decimal, and WeeksWorked and HoursWorked as double. A
                // failure in any column is logged and ends the merge, so columns handled before it
                // keep their new totals and later columns are left unchanged.
                if (this == ((MagDataSet)DataSet).EmployeeSutaInfo)
                {
                    try
                    {
                    double dob = 0;
                    decimal dec = new decimal();
                    if (dr["QuarterlySutaWages"] != System.DBNull.Value){
                        if (dr["QuarterlySutaWages"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["QuarterlySutaWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);
                            dec += decimal.Parse(dr["QuarterlySutaWages"]?.ToString() ?? "0.0");
                            matching["QuarterlySutaWages"] = dec.ToString();
                        }
                    }

                    if (dr["AnnualSutaWages"]  != System.DBNull.Value){
                        if (dr["AnnualSutaWages"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["AnnualSutaWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["AnnualSutaWages"]?.ToString() ?? "0.0");
                            matching["AnnualSutaWages"] = dec.ToString();
                        }
                    }

                    if (dr["QuarterlySutaExcessWages"]  != System.DBNull.Value){
                        if (dr["QuarterlySutaExcessWages"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["QuarterlySutaExcessWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["QuarterlySutaExcessWages"]?.ToString() ?? "0.0");
                            matching["QuarterlySutaExcessWages"] = dec.ToString();
                        }
                    }

                    if (dr["AnnualSutaExcessWages"]  != System.DBNull.Value){
                        if (dr["AnnualSutaExcessWages"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["AnnualSutaExcessWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["AnnualSutaExcessWages"]?.ToString() ?? "0.0");
                            matching["AnnualSutaExcessWages"] = dec.ToString();
                        }
                    }


                    if (dr["QuarterlyTaxableWages"] != System.DBNull.Value)
                    {
                        if (dr["QuarterlyTaxableWages"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["QuarterlyTaxableWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["QuarterlyTaxableWages"]?.ToString() ?? "0.0");
                            matching["QuarterlyTaxableWages"] = dec.ToString();
                        }
                    }

                    if (dr["AnnualTaxableWages"]  != System.DBNull.Value){
                        if (dr["AnnualTaxableWages"]?.ToString() != string.Empty){

                            if (!decimal.TryParse(matching["AnnualTaxableWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["AnnualTaxableWages"]?.ToString() ?? "0.0");
                            matching["AnnualTaxableWages"] = dec.ToString();
                        }
                    }

                    if (dr["WeeksWorked"]  != System.DBNull.Value){
                        if (dr["WeeksWorked"]?.ToString() != string.Empty){
                            if (!double.TryParse(matching["WeeksWorked"]?.ToString(),out dob))
                                dob = 0;
                            dob += double.Parse(dr["WeeksWorked"]?.ToString() ?? "0.0");
                            matching["WeeksWorked"] = dob.ToString();
                        }
                    }

                    if (dr["HoursWorked"]  != System.DBNull.Value){
                        if (dr["HoursWorked"]?.ToString() != string.Empty){
                            if (!double.TryParse(matching["HoursWorked"]?.ToString(),out dob))
                                dob = 0;

                            dob += double.Parse(dr["HoursWorked"]?.ToString() ?? "0.0");
                            matching["HoursWorked"] = dob.ToString();
                        }
                    }
                    // A WorkedOn12th flag is copied only when the incoming value is set and is not
                    // "0", "false" or "f" in any case, so a flag already set on the matching row
                    // is never cleared by a later row.
                    if (dr["WorkedOn12th1"]  != System.DBNull.Value){
                        if (dr["WorkedOn12th1"]?.ToString() != string.Empty){
                            if (dr["WorkedOn12th1"]?.ToString() != "0"){
                                if (dr["WorkedOn12th1"]?.ToString().ToLower() != "false"){
                                    if (dr["WorkedOn12th1"]?.ToString().ToLower() != "f"){
                                        matching["WorkedOn12th1"] = dr["WorkedOn12th1"];
                                    }
                                }
                            }
                        }
                    }
                    if (dr["WorkedOn12th2"]  != System.DBNull.Value){
                        if (dr["WorkedOn12th2"]?.ToString() != string.Empty){
                            if (dr["WorkedOn12th2"]?.ToString() != "0"){
                                if (dr["WorkedOn12th2"]?.ToString().ToLower() != "false"){
                                    if (dr["WorkedOn12th2"]?.ToString().ToLower() != "f"){
                                        matching["WorkedOn12th2"] = dr["WorkedOn12th2"];
                                    }
                                }
                            }
                        }
                    }
                    if (dr["WorkedOn12th3"]  != System.DBNull.Value){
                        if (dr["WorkedOn12th3"]?.ToString() != string.Empty){
                            if (dr["WorkedOn12th3"]?.ToString() != "0" ){
                                if (dr["WorkedOn12th3"]?.ToString().ToLower() != "false"){
                                    if (dr["WorkedOn12th3"]?.ToString().ToLower() != "f"){
                                        matching["WorkedOn12th3"] = dr["WorkedOn12th3"];
                                    }
                                }
                            }
                        }
                    }

                    }
                    catch(System.Exception e){
                        MagDataSet.WriteIfLogging("Error while combining records: " + e.Message);
                    }
                    return;
                }
                // Sums the four disability columns as decimal, with the same log-and-stop handling
                // of bad values as the SUTA branch.
                if (this == ((MagDataSet)DataSet).EmployeeStateOtherInfo)
                {
                    try
                    {
                    decimal dec = new decimal();
                    if (dr["QuarterlyDisabilityWages"]  != System.DBNull.Value){
                        if (dr["QuarterlyDisabilityWages"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["QuarterlyDisabilityWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);
                            dec += decimal.Parse(dr["QuarterlyDisabilityWages"]?.ToString() ?? "0.0");
                            matching["QuarterlyDisabilityWages"]  = dec.ToString();
                        }
                    }

                    if (dr["AnnualDisabilityWages"]  != System.DBNull.Value){
                        if (dr["AnnualDisabilityWages"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["AnnualDisabilityWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["AnnualDisabilityWages"]?.ToString() ?? "0.0");
                            matching["AnnualDisabilityWages"] = dec.ToString();
                        }
                    }

                    if (dr["QuarterlyDisabilityTaxWithheld"]  != System.DBNull.Value){
                        if (dr["QuarterlyDisabilityTaxWithheld"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["QuarterlyDisabilityTaxWithheld"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["QuarterlyDisabilityTaxWithheld"]?.ToString() ?? "0.0");
                            matching["QuarterlyDisabilityTaxWithheld"] = dec.ToString();
                        }
                    }

                    if (dr["AnnualDisabilityTaxWithheld"]  != System.DBNull.Value){
                        if (dr["AnnualDisabilityTaxWithheld"]?.ToString() != string.Empty){
                            if (!decimal.TryParse(matching["AnnualDisabilityTaxWithheld"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);
                            dec += decimal.Parse(dr["AnnualDisabilityTaxWithheld"]?.ToString() ?? "0.0");
                            matching["AnnualDisabilityTaxWithheld"] = dec.ToString();
                        }
                    }
                    }
                    catch(System.Exception e){
                        MagDataSet.WriteIfLogging("Error while combining records: " + e.Message);
                    }
                    return;
                }
                // Blank or DBNull totals on the matching row are first set to "0", so each sum
                // starts from zero. Incoming rows whose quarterly wages and tax were both zero
                // were already dropped at the top.
                if (this == ((MagDataSet)DataSet).EmployeeStateW2)
                {

                    try
                    {
                    decimal dec = new decimal();

                    if (dr["AnnualStateWages"]  != System.DBNull.Value){
                        if (dr["AnnualStateWages"]?.ToString() != string.Empty){
                            if (matching["AnnualStateWages"]  == System.DBNull.Value || matching["AnnualStateWages"]?.ToString() == string.Empty)
                                matching["AnnualStateWages"] = "0";

                            if (!decimal.TryParse(matching["AnnualStateWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["AnnualStateWages"]?.ToString() ?? "0.0");
                            matching["AnnualStateWages"] = dec.ToString();
                        }
                    }

                    if (dr["AnnualStateTaxWithheld"]  != System.DBNull.Value){
                        if (dr["AnnualStateTaxWithheld"]?.ToString() != string.Empty){

                            if (matching["AnnualStateTaxWithheld"]  == System.DBNull.Value || matching["AnnualStateTaxWithheld"]?.ToString() == string.Empty)
                                matching["AnnualStateTaxWithheld"] = "0";


                            if (!decimal.TryParse(matching["AnnualStateTaxWithheld"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["AnnualStateTaxWithheld"]?.ToString() ?? "0.0");
                            matching["AnnualStateTaxWithheld"] = dec.ToString();
                        }
                    }

                    if (dr["QuarterlyStateTaxWithheld"]  != System.DBNull.Value){
                        if (dr["QuarterlyStateTaxWithheld"]?.ToString() != string.Empty){
                            if (matching["QuarterlyStateTaxWithheld"]  == System.DBNull.Value || matching["QuarterlyStateTaxWithheld"]?.ToString() == string.Empty)
                                matching["QuarterlyStateTaxWithheld"] = "0";

                                if (!decimal.TryParse(matching["QuarterlyStateTaxWithheld"]?.ToString(),out dec))
                                    dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["QuarterlyStateTaxWithheld"]?.ToString() ?? "0.0");

                            matching["QuarterlyStateTaxWithheld"] = dec.ToString();
                        }
                    }

                    if (dr["QuarterlyStateWages"]  != System.DBNull.Value){
                        if (dr["QuarterlyStateWages"]?.ToString() != string.Empty){
                            if (matching["QuarterlyStateWages"]  == System.DBNull.Value || matching["QuarterlyStateWages"]?.ToString() == string.Empty)
                                matching["QuarterlyStateWages"] = "0";

                            if (!decimal.TryParse(matching["QuarterlyStateWages"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["QuarterlyStateWages"]?.ToString() ?? "0.0");

                            matching["QuarterlyStateWages"]  = dec.ToString();
                        }
                    }
                    if (dr["StateW2MiscMoney1"]  != System.DBNull.Value){
                        if (dr["StateW2MiscMoney1"]?.ToString() != string.Empty){
                            if (matching["StateW2MiscMoney1"]  == System.DBNull.Value || matching["StateW2MiscMoney1"]?.ToString() == string.Empty){
                                matching["StateW2MiscMoney1"] = "0";
                            }

                            if (!decimal.TryParse(matching["StateW2MiscMoney1"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["StateW2MiscMoney1"]?.ToString() ?? "0.0");

                            matching["StateW2MiscMoney1"]  = dec.ToString();
                        }
                    }
                    if (dr["StateW2MiscMoney2"]  != System.DBNull.Value){
                        if (dr["StateW2MiscMoney2"]?.ToString() != string.Empty){
                            if (matching["StateW2MiscMoney2"]  == System.DBNull.Value || matching["StateW2MiscMoney2"]?.ToString() == string.Empty){
                                matching["StateW2MiscMoney2"] = "0";
                            }

                            if (!decimal.TryParse(matching["StateW2MiscMoney2"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);

                            dec += decimal.Parse(dr["StateW2MiscMoney2"]?.ToString() ?? "0.0");

                            matching["StateW2MiscMoney2"]  = dec.ToString();
                        }
                    }
                    if (dr["StateW2MiscMoney3"]  != System.DBNull.Value){
                        if (dr["StateW2MiscMoney3"]?.ToString() != string.Empty){
                            if (matching["StateW2MiscMoney3"]  == System.DBNull.Value || matching["StateW2MiscMoney3"]?.ToString() == string.Empty){
                                matching["StateW2MiscMoney3"] = "0";
                            }

                            if (!decimal.TryParse(matching["StateW2MiscMoney3"]?.ToString(),out dec))
                                dec = new decimal(0,0,0,false,1);
                            dec += decimal.Parse(dr["StateW2MiscMoney3"]?.ToString() ?? "0.0");

                            matching["StateW2MiscMoney3"] = dec.ToString();
                        }
                    }
                    }
                    catch(System.Exception e)
                    {
                        MagDataSet.WriteIfLogging("Error while combining statew2: " + e.Message);
                    }
                    return;
                }
                // This branch adds with double rather than decimal, so totals are stored through
                // double.ToString and can show binary rounding that the decimal branches do not;
                // errors are logged and end the merge.
                if (this == ((MagDataSet)DataSet).EmployeeLocalW2 )
                {
                    try
                    {

                    double db = 0;
                    if (dr["AnnualLocalWages"]  != System.DBNull.Value){
                        if (dr["AnnualLocalWages"]?.ToString() != string.Empty){
                            if (!double.TryParse(matching["AnnualLocalWages"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["AnnualLocalWages"]?.ToString() ?? "0.0");
                            matching["AnnualLocalWages"] = db.ToString();
                        }
                    }

                    if (dr["AnnualLocalTaxWithheld"] != System.DBNull.Value){
                        if (dr["AnnualLocalTaxWithheld"]?.ToString() != string.Empty){

                            if (!double.TryParse(matching["AnnualLocalTaxWithheld"]?.ToString(),out db))
                                db = 0;
                            db += double.Parse(dr["AnnualLocalTaxWithheld"]?.ToString() ?? "0.0");
                            matching["AnnualLocalTaxWithheld"] = db.ToString();
                        }
                    }

                    if (dr["QuarterlyLocalTaxWithheld"]  != System.DBNull.Value){
                        if (dr["QuarterlyLocalTaxWithheld"]?.ToString() != string.Empty){

                            if (!double.TryParse(matching["QuarterlyLocalTaxWithheld"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["QuarterlyLocalTaxWithheld"]?.ToString() ?? "0.0");

                            matching["QuarterlyLocalTaxWithheld"] = db.ToString();
                        }
                    }

                    if (dr["QuarterlyLocalWages"] != System.DBNull.Value){
                        if (dr["QuarterlyLocalWages"]?.ToString() != string.Empty){
                            if (!double.TryParse(matching["QuarterlyLocalWages"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["QuarterlyLocalWages"]?.ToString() ?? "0.0");
                            matching["QuarterlyLocalWages"]  = db.ToString();
                        }
                    }
                    }
                    catch(System.Exception e){
                        MagDataSet.WriteIfLogging("Error while combining local w2 records: " + e.Message);
                    }
                    return;
                }
                // Sums the six other-local wage and tax columns as double, with the same
                // log-and-stop handling.
                if (this == ((MagDataSet)DataSet).EmployeeLocalOther)
                {
                    try
                    {
                    double db = 0;
                    if (dr["AnnualOtherLocalWages"] != System.DBNull.Value){
                        if (dr["AnnualOtherLocalWages"]?.ToString() != string.Empty){

                            if (!double.TryParse(matching["AnnualOtherLocalWages"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["AnnualOtherLocalWages"]?.ToString() ?? "0.0");
                            matching["AnnualOtherLocalWages"] = db.ToString();
                        }
                    }

                    if (dr["AnnualOtherLocalTaxWithheld"] != System.DBNull.Value){
                        if (dr["AnnualOtherLocalTaxWithheld"]?.ToString() != string.Empty){

                            if (!double.TryParse(matching["AnnualOtherLocalTaxWithheld"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["AnnualOtherLocalTaxWithheld"]?.ToString() ?? "0.0");
                            matching["AnnualOtherLocalTaxWithheld"] = db.ToString();
                        }
                    }
                    if (dr["QuarterlyOtherLocalTaxWithheld"] != System.DBNull.Value){
                        if (dr["QuarterlyOtherLocalTaxWithheld"]?.ToString() != string.Empty){
                            if (!double.TryParse(matching["QuarterlyOtherLocalTaxWithheld"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["QuarterlyOtherLocalTaxWithheld"]?.ToString() ?? "0.0");

                            matching["QuarterlyOtherLocalTaxWithheld"] = db.ToString();
                        }
                    }

                    if (dr["QuarterlyOtherLocalWages"] !=  System.DBNull.Value){
                        if (dr["QuarterlyOtherLocalWages"]?.ToString() != string.Empty){

                            if (!double.TryParse(matching["QuarterlyOtherLocalWages"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["QuarterlyOtherLocalWages"]?.ToString() ?? "0.0");

                            matching["QuarterlyOtherLocalWages"] = db.ToString();
                        }
                    }

                    if (dr["MonthlyOtherLocalTaxWithheld"]  != System.DBNull.Value){
                        if (dr["MonthlyOtherLocalTaxWithheld"]?.ToString() != string.Empty){

                            if (!double.TryParse(matching["MonthlyOtherLocalTaxWithheld"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["MonthlyOtherLocalTaxWithheld"]?.ToString() ?? "0.0");

                            matching["MonthlyOtherLocalTaxWithheld"] = db.ToString();
                        }
                    }

                    if (dr["MonthlyOtherLocalWages"] != System.DBNull.Value){
                        if (dr["MonthlyOtherLocalWages"]?.ToString() != string.Empty){
                            if (!double.TryParse(matching["MonthlyOtherLocalWages"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["MonthlyOtherLocalWages"]?.ToString() ?? "0.0");
                            matching["MonthlyOtherLocalWages"] = db.ToString();
                        }

                    }
                    }
                    catch(System.Exception e){
                        MagDataSet.WriteIfLogging("Error while combining local other records: " + e.Message);
                    }
                    return;
                }
                // Sums the three deduction amounts as double, with the same log-and-stop handling.
                if (this == ((MagDataSet)DataSet).EmployeeOtherDeduction)
                {
                    try
                    {
                    double db = 0;
                    if (dr["DeductionAmount1"] != System.DBNull.Value){
                        if (dr["DeductionAmount1"]?.ToString() != string.Empty){

                            if (!double.TryParse(matching["DeductionAmount1"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["DeductionAmount1"]?.ToString() ?? "0.0");

                            matching["DeductionAmount1"] = db.ToString();
                        }
                    }

                    if (dr["DeductionAmount2"] != System.DBNull.Value){
                        if (dr["DeductionAmount2"]?.ToString() != string.Empty){

                            if (!double.TryParse(matching["DeductionAmount2"]?.ToString(),out db))
                                db = 0;

                            db += double.Parse(dr["DeductionAmount2"]?.ToString() ?? "0.0");

                            matching["DeductionAmount2"] = db.ToString();
                        }
                    }

                    if (dr["DeductionAmount3"] != System.DBNull.Value){
                        if (dr["DeductionAmount3"]?.ToString() != string.Empty){
                            if (!double.TryParse(matching["DeductionAmount3"]?.ToString(),out db))
                                db = 0;
                            db += double.Parse(dr["DeductionAmount3"]?.ToString() ?? "0.0");

                            matching["DeductionAmount3"] = db.ToString();
                        }
                    }
                    }
                    catch(System.Exception e){
                        MagDataSet.WriteIfLogging("Error while combining other deduction records: " + e.Message);
                    }
                    return;
                }
                // Sums every numeric column except CompanyID, EmployeeID and any column whose name
                // contains "indicator" in any case, and moves box-14 entries into the first free
                // label slot. There is no try here; errors from unexpected column names propagate.
                if (this == ((MagDataSet)DataSet).EmployeeFedW2 )
                {
                    // box14s always get added on the end.
                    int box14count = 1;
                    // Finds the first of Box14Label1 to Box14Label3 that is DBNull or empty, and
                    // box14count ends at 4 when all three are taken. Example: labels "A", "" and
                    // "" give slot 2.
                    for (; box14count <= 3 ; box14count++){
                        string box14columnname = "Box14Label" + box14count.ToString();
                        if (matching[box14columnname] == System.DBNull.Value){
                            break;
                        }
                        if (matching[box14columnname]?.ToString() == string.Empty){
                            break;
                        }
                    }

                    // Reads dr[c], matching[c] and Columns[c] by the same index, so dr must have
                    // this table's column layout.
                    for (int c = 0 ; c < matching.ItemArray.Length ; c++)
                    {
                        if ( Columns[c].ColumnName == "CompanyID" || Columns[c].ColumnName == "EmployeeID" || Columns[c].ColumnName.ToLower().IndexOf("indicator") != -1 ) continue;
                        if (dr[c] == System.DBNull.Value) continue;
                        if (dr[c]?.ToString().Trim() == string.Empty) continue;

                        // Any column whose name contains "14" is treated as box-14 data and
                        // written to the same name with its last character replaced by the slot
                        // number, so "Box14Label1" with slot 2 becomes "Box14Label2". box14count
                        // is not advanced, so all box-14 values from one incoming row land in the
                        // same slot.
                        if (Columns[c].ColumnName.ToLower().IndexOf("14") != -1){
                            // we are adding to box14

                            if (box14count==4){
                                MagDataSet.WriteIfLogging("Could not add " + Columns[c].ColumnName + " information because the Federal form can only hold 3 pieces of box14 information per employee and employee #" + matching["EmployeeID"]?.ToString() + " has already used all three.");
                                continue;
                            }
                            else {
                                string adjustedname = Columns[c].ColumnName.Substring(0,Columns[c].ColumnName.Length-1) + box14count.ToString();
                                matching[adjustedname] = dr[c];
                                continue;
                            }

                        } else{
                            // we are adding money amounts.

                            decimal matchdec = new decimal(0,0,0,false,1);
                            decimal newdec = new decimal(0,0,0,false,1);

                            // When either value is not decimal text, the column is left as it is
                            // on the matching row, because the catch moves on to the next column.
                            try{
                                if (matching[c] != System.DBNull.Value){
                                    matchdec = decimal.Parse(matching[c]?.ToString() ?? "0.0");
                                }
                                if (dr[c] != System.DBNull.Value) {
                                    newdec = decimal.Parse(dr[c]?.ToString() ?? "0.0");
                                }
                            }
                            catch(System.Exception){
                                // turns out they were not decimal values.  in that case, it isn't problem to not total them.
                                continue;
                            }
                            // Decimal equality ignores scale, so an incoming "0", "0.0" or "0.00"
                            // leaves the total and its text unchanged.
                            if (newdec != new decimal(0,0,0,false,1)){
                                matchdec = matchdec + newdec;
                                matching[c] = matchdec.ToString();
                            }
                        }

                    }
                }
                // Columns without "Box" in the name (case-sensitive) take the incoming value when
                // it is non-blank and differs. Columns with "Box" are summed as decimal, and here
                // a value that does not parse throws instead of being skipped.
                if (this == ((MagDataSet)DataSet).Vendor1099Info)
                {
                    for (int c = 0 ; c < matching.ItemArray.Length ; c++)
                    {
                        if ( Columns[c].ColumnName == "CompanyID" || Columns[c].ColumnName == "VendorID" ) continue;
                        if (Columns[c].ColumnName.IndexOf("Box") == -1){
                            if (dr[c]  == System.DBNull.Value) continue;
                            if (dr[c]?.ToString().Trim() == string.Empty) continue;
                            if ( matching[c]?.ToString() == dr[c]?.ToString()) continue;

                            // all constant (non-money) values get copied
                            // regardless of if the current value is empty or not
                            matching[c] = dr[c];
                        } else{
                            // we are adding money amounts.

                            decimal matchdec = new decimal(0,0,0,false,1);
                            decimal newdec = new decimal(0,0,0,false,1);

                            try{
                                if (matching[c] != System.DBNull.Value){
                                    matchdec = decimal.Parse(matching[c]?.ToString() ?? "0.0");
                                }
                                if (dr[c] != System.DBNull.Value) {
                                    newdec = decimal.Parse(dr[c]?.ToString() ?? "0.0");
                                }
                            }
                            catch(System.Exception){
                                throw new Exception("Error while combining vendor 1099 payment amounts.");
                            }
                            if (newdec != new decimal(0,0,0,false,1)){
                                matchdec = matchdec + newdec;
                                matching[c] = matchdec.ToString();
                            }
                        }
                    }
                }

                }
            }

            }

            public void PossDefStuff(){
            }


            /// <summary>
            /// Needs at least Columns.Count values, one per column in order; extra values are
            /// ignored. The row is then matched and applied by the DataRow overload.
            /// </summary>
            public void UpdateRow(string[] vals)
            {
                DataRow dr = NewRow();
                for (int c = 0 ; c < Columns.Count ; c++){
                    dr[c] = vals[c];
                }
                this.UpdateRow(dr);
            }
            public DataRow HashToRow(Hashtable rowpairs){
                return HashToRow(rowpairs, false);
            }

            /// <summary>
            /// Sets one value on the first row whose CompanyID matches compid case-insensitively
            /// and, when state is given, whose Jurisdiction and State columns, where present, both
            /// equal it. Returns false when no row qualifies, including on an empty table.
            /// </summary>
            public bool PropComp(string compid, string name, string val, bool allowDefault, string state){
                foreach (DataRow dr in Rows)
                {
                    string ProvidedName = name;

                    // Resolves the column name: the name itself, then with allowDefault "Default"
                    // + name, then the name with every "Code" removed, so "TaxCode" tries
                    // "DefaultTaxCode" and then "Tax". The check does not depend on the row, so an
                    // unresolved name returns false at the first row.
                    if (!Columns.Contains(ProvidedName)){
                        if (allowDefault){
                            ProvidedName = "Default" + name;
                            if (!Columns.Contains(ProvidedName)){
                                ProvidedName = name.Replace("Code", "");
                                if (!Columns.Contains(ProvidedName)){
                                    return false;
                                }
                            }
                        } else {
                            return false;
                        }

                    }

                    if (dr["CompanyID"].ToString().ToUpper() != compid.ToUpper() ) continue;
                    if (state != null) {
                        if (Columns.Contains("Jurisdiction")) {
                            if (dr["Jurisdiction"]?.ToString() != state){
                                continue;
                            }
                        }
                        if (Columns.Contains("State")) {
                            if (dr["State"]?.ToString() != state){
                                continue;
                            }
                        }
                    }

                    dr[ProvidedName] = val;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Builds a detached row, not added to Rows, from pairs whose keys are column names.
            /// Keys containing "NU" are skipped; with defaultallowed, a key with no column tries
            /// "Default" + key. Unmatched keys and per-key errors, such as a null value, are logged
            /// and skipped, so the row can come back partly filled. A key that is not a string
            /// fails the foreach cast outside the try and throws.
            /// </summary>
            public DataRow HashToRow(Hashtable rowpairs, bool defaultallowed)
            {
                DataRow dr = NewRow();
                foreach (string s in rowpairs.Keys)
                {
                    try {
                        if (s.IndexOf("NU") != -1){
                            continue;
                        }
                        string ProvidedName = s;
                        // dumb way to see if the data matches column.

                        if (!dr.Table.Columns.Contains(ProvidedName)){
                            if (defaultallowed){
                                ProvidedName="Default" + s;
                            }
                        }
                        if (!dr.Table.Columns.Contains(ProvidedName)){
                            MagDataSet.WriteIfLogging("Unable to turn a hash into row. default? " + defaultallowed.ToString() + " keyname: " + s);
                            continue;
                        }

                        // Values are stored as trimmed strings, so " 12 " becomes "12".
                        dr[ProvidedName] = rowpairs[s].ToString().Trim();
                    } catch(System.Exception e){
                        MagDataSet.WriteIfLogging("Error while turning hashtable into row; def allowed+ " + defaultallowed.ToString() + " more info: " + e.Message);
                        continue;
                    }

                }
                return dr;
            }

            /// <summary>
            /// Builds a probe row from the hashtable without Default names and looks it up; the
            /// probe row is never added.
            /// </summary>
            public DataRow[] GetUpdateRows(Hashtable keyhash){
                return this.GetUpdateRows(HashToRow(keyhash));
            }
            /// <summary>
            /// Finds existing rows that share dr's key. With dohash, it returns at most one row
            /// from opthash and ignores PrimaryKey; otherwise it runs Select with an equality test
            /// on every PrimaryKey column.
            /// </summary>
            public DataRow[] GetUpdateRows(DataRow dr){

                if (dohash){
                    string hash = GetHashCode(dr);
                    DataRow got = (DataRow) opthash[hash];
                    if (got != null){
                        return new[] { got };
                    } else{
                        return new DataRow[0];
                    }
                }


                // Builds a filter such as CompanyID = 'AB' AND EmployeeID = 'O''Neil', doubling
                // apostrophes so a value stays inside its quotes. A DBNull key value throws. With
                // an empty PrimaryKey the filter stays empty, and Select returns every row.
                string whereclause = "";
                bool isfirst = true;
                foreach(DataColumn dc in PrimaryKey){
                    string oc = dc.ColumnName;
                    if (dr[oc] == System.DBNull.Value){
                        throw new Exception ("There was a missing key value from a row used to check for previous values.  Keyname: " + oc);
                    }
                    if (isfirst){
                        isfirst=false;
                        whereclause = oc + " = '" + (dr[oc]?.ToString() ?? "").Replace("'", "''") + "'";
                    } else{
                        whereclause = whereclause + " AND " + oc + " = '" + (dr[oc]?.ToString() ?? "").Replace("'", "''") + "'";
                    }
                }
                return Select(whereclause);
            }





            /// <summary>
            /// Adds passedrow when no row shares its key, throws when several do, and otherwise
            /// copies its values onto the single match.
            /// </summary>
            public void UpdateRow(DataRow passedrow){
                DataRow[] drarr = GetUpdateRows(passedrow);
                if (drarr.Length == 0) {
                    this.AddRow(passedrow);
                    return;
                }
                if (drarr.Length > 1){
                    throw new Exception("Unable to complete update -- more than one row matched primary key.");
                }
                DataRow matching = drarr[0];
                for (int c = 0 ; c < passedrow.Table.Columns.Count ; c++){
                    if (passedrow[c] == System.DBNull.Value){
                        continue;
                    }
                    if (passedrow[c]?.ToString() == null) continue;
                    // A value is copied only when it is not DBNull and is not made up only of
                    // zeros: "", "0" and "000" are skipped, while "0.00" and "10" are copied, so
                    // an all-zero integer string never overwrites an existing value.
                    if (passedrow[c]?.ToString().Replace("0","") != string.Empty ){
                        matching[c] = passedrow[c];
                    }
                }
            }

            /// <summary>
            /// Used when CPU time will be spent after the activity has passed.
            /// </summary>
            public void PrepareAndAdd(string filename,ProgressBar pb)
            {
                // Opens the file through Common.PrepareFile and reads every line into new rows
                // with AddLines.
                PrepareAndPerform(filename,pb,new LineConsumer(AddLines));
            }
            /// <summary>
            /// AddLines, UpdateLines and AddandCombineLines all match this signature, so any of
            /// them can be passed to PrepareAndPerform.
            /// </summary>
            public delegate void LineConsumer(StreamReader sr,ProgressBar pb,char[] SplitChars);
            /// <summary>
            /// Always splits on tab and '|', and closes the reader once the consumer returns
            /// normally.
            /// </summary>
            public void PrepareAndPerform(string filename,ProgressBar pb,LineConsumer lc)
            {
                StreamReader sr = Common.PrepareFile(filename,pb);
                lc(sr,pb,"\t|".ToCharArray());
                sr.Close();
            }


            /// <summary>
            /// Needs at least Columns.Count values, assigned by position; extra values are ignored.
            /// </summary>
            public void AddRow (string[] vals)
            {
                DataRow dr = NewRow();
                for (int c = 0 ; c < Columns.Count ; c++){
                    dr[c] = vals[c];
                }
                this.AddRow(dr);
            }

            /// <summary>
            /// Clears zero-like values, adds the row, then indexes it in opthash when dohash is
            /// set; because indexing comes after Rows.Add, a rejected row is never indexed. Every
            /// failure is rethrown as a plain Exception naming the table, carrying only the inner
            /// message.
            /// </summary>
            public void AddRow (DataRow dr){
                try{
                    TrimDataRowData(dr);
                    Rows.Add(dr);
                    if (dohash){
                        string hash = GetHashCode(dr);
                        opthash[hash] = dr;
                    }
                } catch(System.Data.InvalidConstraintException e){
                    // InvalidConstraintException is not a ConstraintException, so each has its own
                    // handler. The last catch takes everything else, including a GetHashCode
                    // failure that happens after the row is already in Rows.
                    throw new Exception("ICE Error: Could not add row to " + dr.Table.TableName  + " because " + e.Message);
                } catch(System.Data.ConstraintException e){
                    throw new Exception("CE Error: Could not add row to " + dr.Table.TableName  + " because " + e.Message);
                } catch(Exception e){
                    e.ToString();
                    throw new Exception("Unexpected error.  Could not add row to " + dr.Table.TableName  + " because " + e.Message);
                }
            }

            /// <summary>
            /// For each column that allows DBNull and whose name contains neither "TaxWithheld" nor
            /// "Wages" (case-sensitive), values that are "", "false" or "0" after lower-casing, and
            /// decimal text with a point that equals zero, are set to null. Example: "FALSE" and
            /// "0.00" in a column named "Box1" are cleared, "0.00" in "AnnualStateWages" is kept,
            /// and "00" is kept because it has no point. Columns that disallow DBNull are never
            /// changed, and the same row is returned.
            /// </summary>
            private DataRow TrimDataRowData(DataRow dr) {
                List<string> NullableValues=new List<string>(new string[]{"","false", "0"});
                List<string> NullableNameSubstrings = new List<string>(new string[]{"TaxWithheld", "Wages"});
                    for (int c = 0 ; c < dr.Table.Columns.Count ; c++){

                    bool isexception = false;
                    if (dr.Table.Columns[c].AllowDBNull) {
                        string value = dr[c].ToString().ToLower();
                        decimal dec = new decimal(0, 0, 0, false, 1);
                            foreach (string name in NullableNameSubstrings){
                                if (dr.Table.Columns[c].ColumnName.Contains(name)){
                                isexception = true;
                                break;
                            }
                        }
                    if (!isexception){
                    if (NullableValues.Contains(value)){
                            dr[c] = null;
                        }else{
                            if (value.Contains(".") && decimal.TryParse(value, out dec)) {
                                if (dec == new decimal(0, 0, 0, false, 1)) {
                                    dr[c] = null;
                                }
                            }
                        }
                        }
                    }
                }
                return dr;
            }
        }
}

#pragma warning restore 1591
