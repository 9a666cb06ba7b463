/*
 * Holds one process-wide application GUID that any caller may read or replace.
 */
using System;

namespace TFCCommon
{
	public static class Common
	{
		private static Guid appGuid;

		public static Guid AppGuid
		{
			get
			{
				return appGuid;
			}
			set { appGuid = value; }
		}
	}
}
