/*
 * Starts the updater for one product:
 *   DalvoBex.exe <product ID> [no|yes|forced|silentcheck [<server>|empty <catalog>|empty [<parent company ID> [<update key>...]]]]
 * yes and forced run unattended: the updates are looked up first, and only when there are some does
 * the borderless form open (its silent path).
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Syvetix.GSUtils;

namespace Syvetix.DalvoBex
{
	public class MainClass
	{
		public static ISupportedProductInfo info;
		/// <summary>Extra update keys TORVORIOInfo asks for beside its own.</summary>
		public static string[] ExtraArgs = new string[0];
		public static int ParentCompanyID;
		public static SilentModes UpdateMode;

		[STAThread]
		public static void Main(string[] args)
		{
			MultiLogger.StartLogging(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DalvoBex.log"), "MASTER_LOG", true);
			switch (args.Length > 0 ? args[0].ToUpperInvariant() : "")
			{
				case "TORVORIO": info = new TORVORIOInfo(); break;
				case "CRM3": info = new CRM3Info(); break;
				case "CRM4": info = new CRM4Info(); break;
				case "TYPICA": info = new TypicaInfo(); break;
				case "FORM8846": info = new Form8846Info(); break;
				case "GARNCONFIG": info = new GarnishmentsConfigure(); break;
				case "SPECAPEDIA": info = new SpecApedia(); break;
				case "BUSINESSPORTALSYNC": info = new BusinessPortalSyncInfo(); break;
				default:
					VisualUtils.ShowError("Usage: DalvoBex <TORVORIO|CRM3|CRM4|Typica|Form8846|GarnConfig|SpecApedia|BusinessPortalSync> [no|yes|forced|silentcheck [server catalog [parent company ID [update keys]]]]");
					return;
			}
			string mode = args.Length > 1 ? args[1] : "no";
			DalvoBex form = args.Length > 3 ? new DalvoBex(info, mode, args[2], args[3]) : new DalvoBex(info, mode);
			if (args.Length > 4)
				int.TryParse(args[4], out ParentCompanyID);
			ExtraArgs = args.Skip(5).ToArray();
			UpdateMode = form.silentMode;
			MultiLogger.WriteToLog("MASTER_LOG", "Updater started for " + info.ID + " in mode " + UpdateMode);

			if (UpdateMode == SilentModes.yes || UpdateMode == SilentModes.forced)
			{
				form.CheckForUpdates();
				if (form.neededUpdates == null || form.neededUpdates.Count == 0)
					return;
				form.FormBorderStyle = FormBorderStyle.None;
			}
			// Under Mono a DoEvents after the form has closed (the end of GetUpdates) swallows the quit.
			form.FormClosed += delegate { Application.Exit(); };
			Application.Run(form);
		}
	}
}
