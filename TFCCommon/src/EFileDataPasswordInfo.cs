/*
 * Pairs a submission ID with its data password as a serializable data contract, and logs a warning
 * when built with a null or empty password.
 */
using System.Runtime.Serialization;

namespace TFCCommon
{
	[DataContract]
	public class EFileDataPasswordInfo
	{
		public EFileDataPasswordInfo(string subID, string password)
		{
			this.SubmissionID = subID;
			this.dataPassword = password;
			if (string.IsNullOrEmpty(password))
			{
				Syvetix.GSUtils.Logger.WriteToLog("EFileDataPasswordInfo being created without a password which is no good.");
			}
		}

		[DataMember]
		public string SubmissionID { get; set; }

		[DataMember]
		private string dataPassword { get; set; }
		public string DataPassword
		{
			get
			{
				// A null stored password reads back as an empty string, so this getter never
				// returns null.
				if (dataPassword == null)
				{
					return "";
				}
				return this.dataPassword;
			}
			set
			{
				this.dataPassword = value;
			}
		}
		

	}


}
