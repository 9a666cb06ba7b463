/*
 * Keeps values paired with date ranges and answers which values are active at a given moment,
 * where active means the range start is at or before the moment and the stored end is after it.
 * Add wraps each value with its range in a private holder and appends it to one shared list.
 * GetForDate and GetElement filter that list for a single moment, and the two-argument
 * GetEnumerator produces one filtered list per month. Every query records the moment it last
 * looked at in CurrentDate. The parameterless enumerator sorts the shared list in place and yields
 * every value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TimeTools
{
    public class TimeSpanIterator<T> : System.Collections.Generic.IEnumerable<T>
    {
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        public DateTime CurrentDate
        {
            get { return _currentDate; }
        }
        private DateTime _startDate = DateTime.MinValue;
        private DateTime _endDate;
        private DateTime _currentDate = DateTime.Now;

        /// <summary>
        /// Stays in insertion order until the parameterless GetEnumerator sorts it, after which
        /// later queries see the sorted order.
        /// </summary>
        private List<TimeSpannedObject<T>> contents = new List<TimeSpannedObject<T>>();

        public TimeSpanIterator(DateTime start, DateTime end)
        {
            _startDate = start;
            _endDate = end;
        }
        public TimeSpanIterator() : this(DateTime.MinValue, DateTime.Now) { }

        /// <summary>
        /// Produces one list per month, starting at start and stopping before final, so an empty
        /// list is produced for any month with no active value.
        /// </summary>
        public System.Collections.Generic.IEnumerator<List<T>> GetEnumerator(DateTime start, DateTime final)
        {
            DateTime current = start;
            while (current < final)
            {
                _currentDate = current;

                yield return (from timeSpanned in contents
                              where timeSpanned.startDate <= current && timeSpanned.endDate > current
                              select timeSpanned.contained).ToList();
                // AddMonths clamps the day, so a start on the 31st becomes the 28th or 29th after
                // a February and stays on that day afterwards.
                current = current.AddMonths(1);
            }
        }

        public List<T> GetForDate(DateTime date)
        {
            _currentDate = date;

            var returnVal = (from timeSpanned in contents
                             where timeSpanned.startDate <= date && timeSpanned.endDate > date
                             select timeSpanned.contained).ToList();

            return returnVal;
        }
        /// <summary>
        /// Throws when no value is active; otherwise returns the first match in the list's current
        /// order.
        /// </summary>
        public T GetElement(DateTime date)
        {
            GetForDate(date);
            _currentDate = date;
            if (GetForDate(date).Count < 1) throw new IndexOutOfRangeException("No " + typeof(T).ToString() + " appears for that date");
            return GetForDate(date).FirstOrDefault();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            // Sorting here reorders the shared list by start, then end (see CompareTo), which
            // changes which match GetElement returns afterwards.
            contents.Sort();
            foreach (TimeSpannedObject<T> x in contents)
                yield return x.contained;
        }

        public void Add(T obj, DateTime start, DateTime endExclusive)
        {
            var newOne = new TimeSpannedObject<T>(obj, start, endExclusive);
            contents.Add(newOne);
        }

        private class TimeSpannedObject<U> : IComparable<TimeSpannedObject<U>>
        {

            public DateTime startDate;
            public DateTime endDate;
            public TimeSpan span;
            public U contained;

            public TimeSpannedObject(U contained, DateTime startDate, TimeSpan length)
            {
                this.contained = contained;
                this.startDate = startDate;
                span = length;
                endDate = startDate + length;
            }
            /// <summary>
            /// The stored end is one millisecond before the exclusive end, so an end given as
            /// midnight is kept as 23:59:59.999 of the previous day.
            /// </summary>
            public TimeSpannedObject(U contained, DateTime startDate, DateTime endDateExclusive)
            {
                this.contained = contained;
                this.startDate = startDate;
                this.endDate = endDateExclusive.AddMilliseconds(-1);
                this.span = endDate - startDate;

            }

            public override string ToString()
            {
                return contained.ToString() + "(" + startDate.ToShortDateString() + " - " + endDate.ToShortDateString() + ")";
            }

            public int CompareTo(TimeSpannedObject<U> other)
            {
                if (startDate != other.startDate)
                    return startDate.CompareTo(other.startDate);

                return endDate.CompareTo(other.endDate);
            }
        }

    }
}
