/*
 * Holds the payroll reporting types that carry per-employee and per-code amounts. These cover
 * local tax code mappings, quarter hours and week counting, pay type definitions with a lookup
 * key, quarterly FICA wages reconciled to a year-end total, per-state quarterly wages and
 * withholding, and per-code deduction totals. Several types fill themselves row by row from a
 * GSSqlDataReader, so the reader's row order and column names are part of their contract. EmpHis
 * depends on static quarter dates that SetDates must set before AddHours is called on any
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Syvetix
{

    /// <summary>
    /// Ties a deduction code to its locality, municipality, state and local ID. When a
    /// GSLocalTaxCodeMapping is attached, it can replace the municipality on read.
    /// </summary>
    public class LocalW2Mapping

    {
        private string deduction;
        private string locality;
        private string municipality;
        private string state;
        private string localw2id;
        private bool isquarterly;

        /// <summary>
        /// Both constructors leave this null. A caller that sets it changes what the Municipality
        /// getter returns for most states.
        /// </summary>
        public QuaraNo.ZalsaNex.GSLocalTaxCodeMappingForReporting GSLocalTaxCodeMapping;

        public LocalW2Mapping()
        {
        }

        public LocalW2Mapping(string deduction, string locality, string municipality, string state, string localw2id, bool isquarterly)
        {
            this.deduction = deduction;
            this.locality = locality;
            this.municipality = municipality;
            this.state = state;
            this.localw2id = localw2id;
            this.isquarterly = isquarterly;
        }

        public string DeductionCode
        {
            get { return deduction; }
            set { deduction = value; }
        }

        public string Locality
        {
            get { return locality; }
            set { locality = value; }
        }

        public string Municipality
        {
            get
            {
                // The mapping takes over only when it is set and the state is neither OH nor PA.
                // The comparison is exact and case-sensitive, so "oh" or " OH" would still get the
                // mapped code. In every other case, the value last stored through the setter or
                // constructor is returned.
                if (GSLocalTaxCodeMapping != null && StateAbbreviation != "OH" && StateAbbreviation != "PA")
                    return GSLocalTaxCodeMapping.GSLocalTaxCode;
                return municipality;
            }
            set { municipality = value; }
        }

        public string StateAbbreviation
        {
            get { return state; }
            set { state = value; }
        }

        public string LocalW2ID
        {
            get { return localw2id; }
            set { localw2id = value; }
        }

        public bool IsQuarterly
        {
            get { return isquarterly; }
            set { isquarterly = value; }
        }
    }

    /// <summary>
    /// Accumulates one employee's hours for a reporting quarter and tracks which 7-day blocks had
    /// hours and whether any period covered each month's reference day. The quarter dates are
    /// static and shared by every instance, so SetDates must run before AddHours, and calling it
    /// again changes the dates for all employees at once.
    /// </summary>
    public class EmpHis
    {
        public string empid;
        public string state;
        public decimal tothours;
        public decimal LATotalHours;
        public decimal LAWages;
        public decimal LastSalaryInDateRange;
        /// <summary>
        /// Until SetDates runs, repdate is DateTime.MinValue, so any real begdate is later than it
        /// and AddHours ignores the period.
        /// </summary>
        public static DateTime repdate;
        public static DateTime firstofqtr;

        /// <summary>
        /// These start at MaxValue, so no period can cover them before SetDates.
        /// </summary>
        private static DateTime first12th = DateTime.MaxValue;
        private static DateTime second12th = DateTime.MaxValue;
        private static DateTime third12th = DateTime.MaxValue;
        private bool w1;
        private bool w3;
        private bool w2;

        /// <summary>
        /// Builds the quarter's first day and a 12th-of-month date for each of the three months
        /// ending at reportingdate. For example, a reporting date of 31 March gives firstofqtr 1
        /// January and the 12ths of January, February and March.
        /// </summary>
        public static void SetDates(DateTime reportingdate)
        {
            repdate = reportingdate;
            firstofqtr = new DateTime(reportingdate.Year, reportingdate.AddMonths(-2).Month, 1);
            first12th = new DateTime(reportingdate.Year, reportingdate.AddMonths(-2).Month, 12);
            second12th = new DateTime(reportingdate.Year, reportingdate.AddMonths(-1).Month, 12);
            third12th = new DateTime(reportingdate.Year, reportingdate.Month, 12);

            // A Saturday moves back to Friday and a Sunday moves forward to Monday. A Saturday
            // shifted to Friday cannot then match the Sunday test, so each date moves by at most
            // one day.
            if (first12th.DayOfWeek == DayOfWeek.Saturday)
                first12th = first12th.AddDays(-1);

            if (first12th.DayOfWeek == DayOfWeek.Sunday)
                first12th = first12th.AddDays(1);

            if (second12th.DayOfWeek == DayOfWeek.Saturday)
                second12th = second12th.AddDays(-1);

            if (second12th.DayOfWeek == DayOfWeek.Sunday)
                second12th = second12th.AddDays(1);

            if (third12th.DayOfWeek == DayOfWeek.Saturday)
                third12th = third12th.AddDays(-1);

            if (third12th.DayOfWeek == DayOfWeek.Sunday)
                third12th = third12th.AddDays(1);


        }
        /// <summary>
        /// Holds one flag per 7-day block counted from firstofqtr. The 13 slots cover day offsets 0
        /// to 90; later blocks are skipped in AddHours.
        /// </summary>
        private bool[] weeks = new bool[13];

        /// <summary>
        /// Counts distinct flagged blocks, not pay periods, so two overlapping periods in the same
        /// week count once.
        /// </summary>
        public int GetWeeks()
        {
            int i = 0;
            foreach (bool b in weeks)
            {
                if (b)
                    i++;
            }

            return i;
        }

        /// <summary>
        /// This is true once any added period, ends inclusive, covers the adjusted 12th of the
        /// quarter's first month. The two properties below do the same for the third and second
        /// months.
        /// </summary>
        public bool WorkedOn12th1
        {
            get { return w1; }
        }

        public bool WorkedOn12th3
        {
            get { return w3; }
        }
        public bool WorkedOn12th2
        {
            get { return w2; }
        }

        public EmpHis(string empid, string state)
        {
            this.empid = empid;
            this.state = state;
        }

        /// <summary>
        /// Only pay type IDs 1, 2 and 3 return true; every other value returns false.
        /// </summary>
        private bool IncludeEarningTypeInLAEarnings(int payTypeID)
        {
            switch (payTypeID)
            {
                case 1:
                case 2:
                case 3:
                    return true;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Zero hours, unset dates and periods that lie wholly outside firstofqtr to repdate are
        /// dropped. A period that overlaps the quarter only in part still adds all of its hours to
        /// tothours.
        /// </summary>
        public void AddHours(decimal hours, DateTime begdate, DateTime enddate)
        {
            if (hours == 0)
                return;

            if (begdate == DateTime.MinValue || enddate == DateTime.MinValue)
                return;

            if (enddate < firstofqtr || begdate > repdate)
                return;

            // Both ends are inclusive, so a period that ends exactly on a reference day counts as
            // covering it.
            if (first12th <= enddate && first12th >= begdate)
                w1 = true;
            if (second12th <= enddate && second12th >= begdate)
                w2 = true;
            if (third12th <= enddate && third12th >= begdate)
                w3 = true;

            tothours += hours;

            // Day offsets are measured from the quarter start. A period that begins before the
            // quarter is clamped to day 0, so it still flags the first block.
            int dayone = (begdate - firstofqtr).Days;
            int dayend = (enddate - firstofqtr).Days;

            if (dayone < 0)
                dayone = 0;

            if (dayend < 0)
                dayend = 0;



            // For example, with firstofqtr on 1 January, a period from 10 to 16 January gives days
            // 9 and 15, so blocks 1 and 2 are both flagged.
            int weekone = dayone / 7;
            int weekend = dayend / 7;


            try
            {
                // Indexes past the last slot, from day 91 onward, fail the bounds test and are
                // skipped.
                for (int ix = weekone; ix <= weekend; ix++)
                    if (ix <= weeks.Length - 1)
                        weeks[ix] = true;
            }
            catch (Exception e)
            {
                string wha = e.ToString();
            }

        }
    }

    /// <summary>
    /// Describes one pay code: its type character, its pay unit period code and a factor.
    /// </summary>
    public class SolPayType
    {
        public char PayTypeID;
        public string PayCode;
        public int PayUnitPeriod;
        /// <summary>
        /// The field is nullable so that PayFactor can fall back to 1; the constructor shown always
        /// assigns it.
        /// </summary>
        private decimal? payFactor;

        public decimal PayFactor
        {
            get
            {
                if (this.payFactor.HasValue)
                    return this.payFactor.Value;
                else
                    return 1;
            }
        }


        public SolPayType(string payCode, char paytypeid, int payunitperiod, decimal payFactor)
        {
            this.PayCode = payCode;
            this.PayTypeID = paytypeid;
            this.PayUnitPeriod = payunitperiod;
            this.payFactor = payFactor;
        }

        public SLPayFrequency UnitPeriod
        {
            // The integer is cast straight onto SLPayFrequency: 0 is None, 1 Weekly, 2 Biweekly, 3
            // SemiMonthly and 4 Monthly. Any other value gives an unnamed enum value.
            get { return (SLPayFrequency)this.PayUnitPeriod; }
        }

        public SLPayType Type
        {
            // The cast uses the character's numeric code as the enum value. A code with no
            // matching member yields an unnamed value whose ToString is the number.
            get { return (SLPayType)this.PayTypeID; }
        }

        public override string ToString()
        {
            return this.Type.ToString() + " " + this.UnitPeriod.ToString();
        }

        /// <summary>
        /// Returns pay periods per year, for example 26 for Biweekly. None or any unlisted value
        /// gives 0.
        /// </summary>
        private int GetMultiplierFromPayFrequency(SLPayFrequency payFreq)
        {
            switch (payFreq)
            {
                case SLPayFrequency.Weekly:
                    {
                        return 52;
                    }
                case SLPayFrequency.Biweekly:
                    {
                        return 26;
                    }
                case SLPayFrequency.SemiMonthly:
                    {
                        return 24;
                    }
                case SLPayFrequency.Monthly:
                    {
                        return 12;
                    }
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Member values are character codes compared against PayTypeID. EarnedIncomePayments shares 32
    /// with None, so the two compare equal and cannot be told apart after a cast.
    /// </summary>
    public enum SLPayType
    {
        None = 32,
        Regular = 82,
        AllocatedTips = 65,
        BenefitUsage = 66,
        NetCheck = 71,
        NonWage = 78,
        ReportedTips = 84,

        EarnedIncomePayments = 32
    }

    public enum SLPayFrequency
    {
        None,
        Weekly,
        Biweekly,
        SemiMonthly,
        Monthly
    }

    /// <summary>
    /// Lookup key for pay types, carrying company, employee and pay code.
    /// </summary>
    public class SolPayTypeKey
    {
        public string EmpID;
        public string CompID;
        public string PayCode;

        public SolPayTypeKey(string comp, string emp, string paycode)
        {
            this.CompID = comp;
            this.EmpID = emp;
            this.PayCode = paycode;
        }

        /// <summary>
        /// Hashing and equality both use only CompID and PayCode, so keys that differ only in EmpID
        /// collide and compare equal. Hashing the concatenation makes ("AB","C") and ("A","BC")
        /// hash alike, but Equals still separates them.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.CompID + this.PayCode).GetHashCode();
        }

        public override bool Equals(Object other)
        {
            // The cast is direct, so other must be a SolPayTypeKey; an object of another type
            // throws InvalidCastException.
            SolPayTypeKey spt = (SolPayTypeKey)other;
            return spt.CompID == this.CompID && spt.PayCode == this.PayCode;
        }

        public override string ToString()
        {
            return this.CompID + ", " + this.PayCode;
        }
    }


    /// <summary>
    /// Holds one employee's FICA wages per quarter and for the year, built by Fill940Employees,
    /// which brings the quarters in line with the year-end amount.
    /// </summary>
    public class Employee940Info
    {
        /// <summary>
        /// A value of 0 means employment did not end in quarters 1 to 3 of the report year. Values
        /// 1 to 3 give the quarter in which it ended.
        /// </summary>
        private int employeeEndQuarter;
        private string employeeId;
        private decimal qtr1FICA;
        private decimal qtr2FICA;
        private decimal qtr3FICA;
        private decimal qtr4FICA;
        private decimal yearEndFICA;
        private decimal carryOverAmount;

        public Employee940Info()
        {
            employeeId = "";
            qtr1FICA = 0;
            qtr2FICA = 0;
            qtr3FICA = 0;
            qtr4FICA = 0;
            yearEndFICA = 0;
            carryOverAmount = 0;
            employeeEndQuarter = 0;
        }


        /// <summary>
        /// Reads one row per employee per quarter and returns one record per employee. An
        /// employee's rows must be adjacent, because a new record starts whenever EmployeeId
        /// changes; a second, separate run of the same ID would produce a second record. When an
        /// employee's rows end, any gap between the quarter sum and the year-end amount is spread
        /// across quarters before the record is added. An empty reader returns an empty list
        /// without entering the loop.
        /// </summary>
        public static List<Employee940Info> Fill940Employees(GSSqlDataReader sdr)
        {
            GSUtils.Logger.WriteToLog("Filling 940 Employees");
            string curEE = "";
            string prevEE = "";

            List<Employee940Info> ee940s = new List<Employee940Info>();
            Employee940Info thisEmp = new Employee940Info();

            bool firstEEadded = true;
            bool more;
            try
            {
                // One more pass after the last row, so the last employee is spread and added as the others are.
                while ((more = sdr.Read()) || thisEmp.EmployeeId != "")
                {
                    // After the last row, more is false and curEE becomes "", which differs from
                    // the last ID and triggers the final close-out.
                    curEE = more ? sdr.GetString("EmployeeId").Trim() : "";
                    if (curEE != prevEE)
                    {
                        GSUtils.Logger.WriteToLog("curEE not prevEE");
                        // firstEEadded is true only before the first employee starts, when thisEmp
                        // is still the empty placeholder, so that placeholder is discarded rather
                        // than added.
                        if (!firstEEadded)
                        {
                            if (thisEmp.QtrFICASum != thisEmp.YearEndFICA)
                            {
                                GSUtils.Logger.WriteToLog("QSUM != Year");
                                // Only quarters up to the quarter of leaving are candidates; a
                                // quarter after the employee left is never treated as missing.
                                List<int> zeroedQtrs = new List<int>();
                                switch (thisEmp.employeeEndQuarter)
                                {
                                    case 0: // employee did not end in the first three quarters of the reporting year
                                        if (thisEmp.qtr1FICA == 0) zeroedQtrs.Add(1);
                                        if (thisEmp.qtr2FICA == 0) zeroedQtrs.Add(2);
                                        if (thisEmp.qtr3FICA == 0) zeroedQtrs.Add(3);
                                        if (thisEmp.qtr4FICA == 0) zeroedQtrs.Add(4);
                                        break;
                                    case 1: // employee ended in first quarter
                                        if (thisEmp.qtr1FICA == 0) zeroedQtrs.Add(1);
                                        break;
                                    case 2: // employee ended in the second quarter
                                        if (thisEmp.qtr1FICA == 0) zeroedQtrs.Add(1);
                                        if (thisEmp.qtr2FICA == 0) zeroedQtrs.Add(2);
                                        break;
                                    case 3: // employee ended in the third quarter
                                        if (thisEmp.qtr1FICA == 0) zeroedQtrs.Add(1);
                                        if (thisEmp.qtr2FICA == 0) zeroedQtrs.Add(2);
                                        if (thisEmp.qtr3FICA == 0) zeroedQtrs.Add(3);
                                        break;
                                }
                                decimal difference = thisEmp.YearEndFICA - thisEmp.QtrFICASum;
                                // When the year-end amount is higher than the quarters, empty
                                // quarters are filled first. For example, year-end 40000 with
                                // quarters 10000, 10000, 0, 0 and end quarter 0 gives a difference
                                // of 20000, and quarters 3 and 4 are each set to 10000.
                                if (difference > decimal.Zero)
                                {
                                    if (zeroedQtrs.Count > 0)
                                    {
                                        // The zero quarters are overwritten rather than added to,
                                        // which gives the same result because each was 0.
                                        decimal dif = difference / (decimal)zeroedQtrs.Count;
                                        foreach (int qzero in zeroedQtrs)
                                        {
                                            switch (qzero)
                                            {
                                                case 1:
                                                    {
                                                        thisEmp.qtr1FICA = dif;
                                                        break;
                                                    }
                                                case 2:
                                                    {
                                                        thisEmp.qtr2FICA = dif;
                                                        break;
                                                    }
                                                case 3:
                                                    {
                                                        thisEmp.qtr3FICA = dif;
                                                        break;
                                                    }
                                                case 4:
                                                    {
                                                        thisEmp.qtr4FICA = dif;
                                                        break;
                                                    }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no empty quarter in range, the difference is split
                                        // evenly over the quarters up to the end quarter. For
                                        // example, end quarter 2 and a difference of 300 adds 150
                                        // to each of quarters 1 and 2.
                                        switch (thisEmp.employeeEndQuarter)
                                        {
                                            case 0: // employee did not end in the first three quarters of the reporting year
                                                thisEmp.qtr1FICA = thisEmp.qtr1FICA + difference / 4;
                                                thisEmp.qtr2FICA = thisEmp.qtr2FICA + difference / 4;
                                                thisEmp.qtr3FICA = thisEmp.qtr3FICA + difference / 4;
                                                thisEmp.qtr4FICA = thisEmp.qtr4FICA + difference / 4;
                                                break;
                                            case 1: // employee ended in first quarter
                                                thisEmp.qtr1FICA = thisEmp.qtr1FICA + difference;
                                                break;
                                            case 2: // employee ended in the second quarter
                                                thisEmp.qtr1FICA = thisEmp.qtr1FICA + difference / 2;
                                                thisEmp.qtr2FICA = thisEmp.qtr2FICA + difference / 2;
                                                break;
                                            case 3: // employee ended in the third quarter
                                                thisEmp.qtr1FICA = thisEmp.qtr1FICA + difference / 3;
                                                thisEmp.qtr2FICA = thisEmp.qtr2FICA + difference / 3;
                                                thisEmp.qtr3FICA = thisEmp.qtr3FICA + difference / 3;
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // YYYY32C - don't customize the spreading when is spreads over 4 quarters - this is taken care of in other processing.
                                    int lastQtr = thisEmp.employeeEndQuarter == 0 ? 4 : thisEmp.employeeEndQuarter;
                                    // A negative difference reduces only the non-zero quarters up
                                    // to lastQtr. For example, year-end 25000 with quarters 15000,
                                    // 15000, 0, 0 gives a difference of -5000 over two quarters,
                                    // so each is cut by 2500 to 12500.
                                    if (zeroedQtrs.Count > 0 && zeroedQtrs.Count < lastQtr)
                                    {
                                        // Decimal division keeps 28 significant digits, so a
                                        // three-way split such as 100 over 3 can leave the
                                        // quarters a tiny fraction away from the year-end amount.
                                        decimal dif = difference / (lastQtr - zeroedQtrs.Count);
                                        for (int q = 1; q <= lastQtr; q++)
                                        {
                                            if (!zeroedQtrs.Contains(q))
                                            {
                                                switch (q)
                                                {
                                                    case 1:
                                                        {
                                                            thisEmp.qtr1FICA = thisEmp.qtr1FICA + dif;
                                                            break;
                                                        }
                                                    case 2:
                                                        {
                                                            thisEmp.qtr2FICA = thisEmp.qtr2FICA + dif;
                                                            break;
                                                        }
                                                    case 3:
                                                        {
                                                            thisEmp.qtr3FICA = thisEmp.qtr3FICA + dif;
                                                            break;
                                                        }
                                                    case 4:
                                                        {
                                                            thisEmp.qtr4FICA = thisEmp.qtr4FICA + dif;
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When every quarter up to lastQtr is zero, or none is,
                                        // the difference is split over all four quarters, even for
                                        // an employee who ended earlier.
                                        thisEmp.qtr1FICA = thisEmp.qtr1FICA + difference / 4;
                                        thisEmp.qtr2FICA = thisEmp.qtr2FICA + difference / 4;
                                        thisEmp.qtr3FICA = thisEmp.qtr3FICA + difference / 4;
                                        thisEmp.qtr4FICA = thisEmp.qtr4FICA + difference / 4;
                                    }
                                }
                            }
                            ee940s.Add(thisEmp);
                        }
                        else
                        {
                            GSUtils.Logger.WriteToLog("First 940 EE");
                            firstEEadded = false;
                        }
                        // A fresh record replaces the finished one. On the extra pass after the
                        // last row, the loop then stops before any column is read.
                        thisEmp = new Employee940Info();
                        if (!more) break;
                        GSUtils.Logger.WriteToLog("Setting EE940 to EE: " + curEE);
                        thisEmp.employeeId = curEE;
                        DateTime endDate = sdr.GetDate("EmployeeEndDate");
                        // An end date counts only inside the report year. An end date from October
                        // to December, or in another year, leaves 0, the same as an active
                        // employee.
                        if (endDate.Year == sdr.GetInt("RptYr"))
                        {
                            if (endDate.Month < 4)
                            {
                                thisEmp.employeeEndQuarter = 1;
                            }
                            else if (endDate.Month < 7)
                            {
                                thisEmp.employeeEndQuarter = 2;
                            }
                            else if (endDate.Month < 10)
                            {
                                thisEmp.employeeEndQuarter = 3;
                            }
                        }
                    }
                    // Each row supplies one quarter's QTD wages, and a repeated quarter overwrites
                    // the earlier value. The year-end amount comes only from the quarter 4 row, so
                    // an employee without one keeps YearEndFICA at 0 and any quarter wages produce
                    // a negative difference.
                    int rptQtr = sdr.GetInt("RptQtr");
                    switch (rptQtr)
                    {
                        case 1:
                            {
                                thisEmp.qtr1FICA = sdr.GetDecimal("QTDFICAWages");
                                break;
                            }
                        case 2:
                            {
                                thisEmp.qtr2FICA = sdr.GetDecimal("QTDFICAWages");
                                break;
                            }
                        case 3:
                            {
                                thisEmp.qtr3FICA = sdr.GetDecimal("QTDFICAWages");
                                break;
                            }
                        case 4:
                            {
                                thisEmp.qtr4FICA = sdr.GetDecimal("QTDFICAWages");
                                thisEmp.yearEndFICA = sdr.GetDecimal("YTDFICAWages");
                                break;
                            }
                    }
                    prevEE = curEE;
                }
            }
            catch (Exception ex)
            {
                GSUtils.Logger.WriteToLog("Error while filling 940 EEs", ex);
                // The error is logged and rethrown unchanged, and the partly built list is
                // discarded.
                throw;
            }

            if (thisEmp.EmployeeId != "")
            {
                ee940s.Add(thisEmp);
            }
            return ee940s;
        }


        public string EmployeeId
        {
            get { return employeeId; }
            set { employeeId = value; }
        }

        public decimal Qtr1FICA
        {
            get { return qtr1FICA; }
            set { qtr1FICA = value; }
        }

        public decimal Qtr2FICA
        {
            get { return qtr2FICA; }
            set { qtr2FICA = value; }
        }

        public decimal Qtr3FICA
        {
            get { return qtr3FICA; }
            set { qtr3FICA = value; }
        }

        public decimal Qtr4FICA
        {
            get { return qtr4FICA; }
            set { qtr4FICA = value; }
        }

        public decimal YearEndFICA
        {
            get { return yearEndFICA; }
            set { yearEndFICA = value; }
        }

        /// <summary>
        /// This sum of the four quarter fields is what the close-out compares with YearEndFICA.
        /// </summary>
        public decimal QtrFICASum
        {
            get { return qtr1FICA + qtr2FICA + qtr3FICA + qtr4FICA; }
        }

        public decimal CarryOverAmount
        {
            get { return carryOverAmount; }
            set { carryOverAmount = value; }
        }

    }


    public class Map401k
    {
        public string Bank;
        public string MDSField;

        public Map401k(string bank, string mdsfield)
        {
            this.Bank = bank;
            this.MDSField = mdsfield;
        }
    }


    /// <summary>
    /// Holds one state's quarterly wages and tax withheld for an employee. AnnualWages is kept
    /// apart and grows only through AddAnnualWages.
    /// </summary>
    public class NonProfitStateAmounts
    {
        public string State;
        public decimal Qtr1Wages;
        public decimal Qtr2Wages;
        public decimal Qtr3Wages;
        public decimal Qtr4Wages;
        public decimal Qtr1TaxWithheld;
        public decimal Qtr2TaxWithheld;
        public decimal Qtr3TaxWithheld;
        public decimal Qtr4TaxWithheld;
        public decimal AnnualWages;
        public NonProfitStateAmounts(string state)
        {
            this.State = state;
            Qtr1Wages = 0;
            Qtr2Wages = 0;
            Qtr3Wages = 0;
            Qtr4Wages = 0;
            Qtr1TaxWithheld = 0;
            Qtr2TaxWithheld = 0;
            Qtr3TaxWithheld = 0;
            Qtr4TaxWithheld = 0;
            AnnualWages = 0;
        }
        /// <summary>
        /// The row's quarter columns become the starting totals, and AnnualWages starts at 0
        /// whatever the row holds.
        /// </summary>
        public NonProfitStateAmounts(GSSqlDataReader dr)
        {
            State = dr.GetString("State").Trim();
            Qtr1Wages = dr.GetDecimal("Quarter1Wages");
            Qtr2Wages = dr.GetDecimal("Quarter2Wages");
            Qtr3Wages = dr.GetDecimal("Quarter3Wages");
            Qtr4Wages = dr.GetDecimal("Quarter4Wages");
            Qtr1TaxWithheld = dr.GetDecimal("Quarter1TaxWithheld");
            Qtr2TaxWithheld = dr.GetDecimal("Quarter2TaxWithheld");
            Qtr3TaxWithheld = dr.GetDecimal("Quarter3TaxWithheld");
            Qtr4TaxWithheld = dr.GetDecimal("Quarter4TaxWithheld");
            AnnualWages = 0;
        }

        /// <summary>
        /// Adds another row for the same state onto the totals; State and AnnualWages are left
        /// unchanged.
        /// </summary>
        public void AddStateInformation(GSSqlDataReader dr)
        {
            Qtr1Wages += dr.GetDecimal("Quarter1Wages");
            Qtr2Wages += dr.GetDecimal("Quarter2Wages");
            Qtr3Wages += dr.GetDecimal("Quarter3Wages");
            Qtr4Wages += dr.GetDecimal("Quarter4Wages");
            Qtr1TaxWithheld += dr.GetDecimal("Quarter1TaxWithheld");
            Qtr2TaxWithheld += dr.GetDecimal("Quarter2TaxWithheld");
            Qtr3TaxWithheld += dr.GetDecimal("Quarter3TaxWithheld");
            Qtr4TaxWithheld += dr.GetDecimal("Quarter4TaxWithheld");
        }

        /// <summary>
        /// This reads a Wages column instead of the quarter columns, so the row passed here has a
        /// different shape from those used by the other members.
        /// </summary>
        public void AddAnnualWages(GSSqlDataReader dr)
        {
            AnnualWages += dr.GetDecimal("Wages");
        }
    }


    /// <summary>
    /// Holds one employee's amounts per state, keyed by the trimmed State column of the reader
    /// rows.
    /// </summary>
    public class NonProftEmployee
    {
        public string EmpId;
        public Dictionary<string, NonProfitStateAmounts> StateAmounts = new Dictionary<string, NonProfitStateAmounts>();

        /// <summary>
        /// The first row seeds both the employee ID and the first state entry.
        /// </summary>
        public NonProftEmployee(GSSqlDataReader dr)
        {
            EmpId = dr.GetString("EmpId").Trim();
            StateAmounts.Add(dr.GetString("State").Trim(), new NonProfitStateAmounts(dr));
        }

        /// <summary>
        /// Rows are merged by trimmed state: a known state accumulates, and a new state gets an
        /// entry seeded from the row. The row's EmpId is not compared with this employee's.
        /// </summary>
        public void AddQuarterlyInformation(GSSqlDataReader dr)
        {
            string state = dr.GetString("State").Trim();
            if (StateAmounts.ContainsKey(state))
            {
                NonProfitStateAmounts spa = StateAmounts[state];
                spa.AddStateInformation(dr);
                StateAmounts[state] = spa;
            }
            else
            {
                StateAmounts.Add(dr.GetString("State").Trim(), new NonProfitStateAmounts(dr));
            }
        }

        /// <summary>
        /// Returns 0 for an unknown state or for a quarter outside 1 to 4. The state key must match
        /// exactly, so callers pass the trimmed value.
        /// </summary>
        public decimal GetQuarterlyWages(int qtr, string state)
        {
            decimal priorAmount = 0;
            if (StateAmounts.ContainsKey(state))
            {
                NonProfitStateAmounts spa = StateAmounts[state];
                switch (qtr)
                {
                    case 1:
                        priorAmount = spa.Qtr1Wages;
                        break;
                    case 2:
                        priorAmount = spa.Qtr2Wages;
                        break;
                    case 3:
                        priorAmount = spa.Qtr3Wages;
                        break;
                    case 4:
                        priorAmount = spa.Qtr4Wages;
                        break;
                }
            }
            return priorAmount;
        }

        public decimal GetQuarterlyTaxWithheld(int qtr, string state)
        {
            decimal priorAmount = 0;
            if (StateAmounts.ContainsKey(state))
            {
                NonProfitStateAmounts spa = StateAmounts[state];
                switch (qtr)
                {
                    case 1:
                        priorAmount = spa.Qtr1TaxWithheld;
                        break;
                    case 2:
                        priorAmount = spa.Qtr2TaxWithheld;
                        break;
                    case 3:
                        priorAmount = spa.Qtr3TaxWithheld;
                        break;
                    case 4:
                        priorAmount = spa.Qtr4TaxWithheld;
                        break;
                }
            }
            return priorAmount;
        }

        public decimal GetAnnualWages(string state)
        {
            decimal priorAmount = 0;
            if (StateAmounts.ContainsKey(state))
            {
                priorAmount = StateAmounts[state].AnnualWages;
            }
            return priorAmount;
        }
        /// <summary>
        /// An unknown state gets a new zero-filled object that is not stored, so changes made to it
        /// are not kept in StateAmounts.
        /// </summary>
        public NonProfitStateAmounts GetStateAmounts(string state)
        {
            NonProfitStateAmounts sa;
            if (StateAmounts.ContainsKey(state))
            {
                sa = StateAmounts[state];
            }
            else
            {
                sa = new NonProfitStateAmounts(state);
            }
            return sa;
        }

        /// <summary>
        /// Sums the wages of the quarters before thisQuarter; for example, 3 gives quarter 1 plus
        /// quarter 2. A value of 1, or any value outside 1 to 4, gives 0.
        /// </summary>
        public decimal GetPriorQuartersAmount(int thisQuarter, string state)
        {
            decimal priorAmount = 0;
            if (StateAmounts.ContainsKey(state))
            {
                NonProfitStateAmounts spa = StateAmounts[state];
                switch (thisQuarter)
                {
                    case 1:
                        break;
                    case 2:
                        priorAmount = spa.Qtr1Wages;
                        break;
                    case 3:
                        priorAmount = spa.Qtr1Wages + spa.Qtr2Wages;
                        break;
                    case 4:
                        priorAmount = spa.Qtr1Wages + spa.Qtr2Wages + spa.Qtr3Wages;
                        break;
                }
            }
            return priorAmount;
        }
    }

    /// <summary>
    /// Per-employee, per-bank totals of wages and hours. The deductions and benefits Hashtables are
    /// keyed by code and hold boxed values.
    /// </summary>
    public class FOKEmployee
    {
        public decimal wages;
        public decimal ytdwages;
        public double hours;
        public double ytdhours;
        public System.Collections.Hashtable deductions;
        public System.Collections.Hashtable benefits;
        public string emp;
        public string bank;

        public FOKEmployee(string emp, string bank)
        {
            this.emp = emp;
            this.bank = bank;
            this.wages = decimal.Zero;
            this.ytdwages = decimal.Zero;
            this.hours = 0;
            this.ytdhours = 0;
            this.deductions = new System.Collections.Hashtable();
            this.benefits = new System.Collections.Hashtable();

        }

        /// <summary>
        /// The first amount for a code is stored as is, and later amounts add to it. Stored values
        /// must be decimal, because the unboxing cast requires that exact type.
        /// </summary>
        public void AddDed(decimal d, string code)
        {
            if (!deductions.Contains(code))
            {
                deductions[code] = d;
            }
            else
            {
                decimal ded = (decimal)deductions[code];
                ded += d;
                deductions[code] = ded;
            }
        }
    }



}
