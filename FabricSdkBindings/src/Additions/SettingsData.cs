using System;
using Android.Runtime;

namespace FabricSdk.Bindings.Services.Settings {
	public partial class SettingsData {

		/// <summary>
		/// The settings are expired once their expiry time lies before the given time, both in
		/// milliseconds.
		/// </summary>
		[Register ("isExpired", "(J)Z", "GetIsExpired_JHandler")]
		public virtual bool IsExpired (long p0)
		{
			return ExpiresAtMillis < p0;
		}
	}
}
