using System;
using System.Windows.Forms;
using Syvetix.TimeTools.Controls;
using TimeTools;

namespace TimelineExample
{
    static class Program
    {
        /// <summary>
        /// Opens the timeline editor on ExampleImplementation, or with "complex" on ExampleImplementationComplex.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length > 0 && args[0] == "complex")
            {
                var complex = ExampleImplementationComplex.GetExampleImplementationTimeline("Plan costs", Tuple.Create("Option 1", 0m));
                complex.Add(Tuple.Create("Option 1", 95.50m), new DateTime(2018, 1, 1), new DateTime(2018, 12, 31, 23, 59, 59));
                complex.Add(Tuple.Create("Option 2", 110m), new DateTime(2019, 1, 1), new DateTime(2019, 12, 31, 23, 59, 59));
                Console.WriteLine(complex.Manager.ShowManager());
                return;
            }
            var timeline = ExampleImplementation.GetExampleImplementationTimeline("DEDMED", 100m);
            timeline.Add(95.50m, new DateTime(2018, 1, 1), new DateTime(2018, 12, 31, 23, 59, 59));
            timeline.Add(110m, new DateTime(2019, 1, 1), new DateTime(2019, 12, 31, 23, 59, 59));
            timeline.Manager.TimelineForm = new TimelineForm<decimal>(timeline.Manager);
            Console.WriteLine(timeline.Manager.ShowManager());
        }
    }
}
