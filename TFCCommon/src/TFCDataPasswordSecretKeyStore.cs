using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;
using Syvetix.GSUtils;


namespace TFCCommon
{
	/// <summary>
	/// A store for all the EFile Submissions for which we know the data password. 
	/// </summary>
	[DataContract(Namespace = "")]
	public class TFCDataPasswordSecretKeyStore
	{
		public const string FILENAME = "TFCDataPasswordStore.xml";

		public TFCDataPasswordSecretKeyStore() { }

		[DataMember()]
		private List<EFileDataPasswordInfo> allEfileDataPasswords { get; set; }
		public List<EFileDataPasswordInfo> AllEfileDataPasswords
		{
			get
			{
				if (allEfileDataPasswords == null)
				{
					allEfileDataPasswords = new List<EFileDataPasswordInfo>();
				}
				return allEfileDataPasswords;
			}
		}

		/// <summary>
		/// Add the EFile to the group of open eFiles. This is the groups
		/// for which you have all submissions, so you need to be careful
		/// and verify before calling
		/// </summary>
		/// <param name="toAdd"></param>
		public void AddANewSubmission(EFileDataPasswordInfo toAdd)
		{
			AllEfileDataPasswords.Add(toAdd);
		}


		public static TFCDataPasswordSecretKeyStore DeserializeEFPSubmissionCollection()
		{
			DataContractSerializer d = new DataContractSerializer(typeof(TFCDataPasswordSecretKeyStore));
			TFCDataPasswordSecretKeyStore retVal;
			string fileName = Path.Combine(GeneralProperties.TFCUserApplicationDirectory, FILENAME);
			if (File.Exists(fileName))
			{
				using (FileStream fs = File.OpenRead(fileName))
				{
					retVal = (TFCDataPasswordSecretKeyStore)d.ReadObject(fs);
				}
			}
			else
			{
				retVal = new TFCDataPasswordSecretKeyStore();
			}
			return retVal;
		}

		public void SerializeMyself()
		{
			
			string fileName = Path.Combine(GeneralProperties.TFCUserApplicationDirectory, FILENAME);
			var ser = new DataContractSerializer(typeof(TFCDataPasswordSecretKeyStore));
			using (var writer = File.Open(fileName, FileMode.Create))
			{
				ser.WriteObject(writer, this);
			}
			
		}

	}




}
