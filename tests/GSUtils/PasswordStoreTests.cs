using System.IO;
using System.Linq;
using Syvetix.GSUtils;
using TFCCommon;
using Xunit;

namespace Syvetix.Tests.GSUtils
{
	public class PasswordStoreTests
	{
		[Fact]
		public void StoreRoundTripsThroughTheUserDirectory()
		{
			string file = Path.Combine(GeneralProperties.TFCUserApplicationDirectory, TFCDataPasswordSecretKeyStore.FILENAME);
			byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
			try
			{
				var store = new TFCDataPasswordSecretKeyStore();
				store.AddANewSubmission(new EFileDataPasswordInfo("SUB-1", "s3cret"));
				store.AddANewSubmission(new EFileDataPasswordInfo("SUB-2", null));
				store.SerializeMyself();

				var back = TFCDataPasswordSecretKeyStore.DeserializeEFPSubmissionCollection();
				Assert.Equal(new[] { "SUB-1:s3cret", "SUB-2:" }, back.AllEfileDataPasswords.Select(p => p.SubmissionID + ":" + p.DataPassword));
			}
			finally
			{
				if (saved != null)
					File.WriteAllBytes(file, saved);
				else
					File.Delete(file);
			}
		}
	}
}
