/*
 * Persists an EvalFlagMode as an integer value under a fixed per-user registry key. The static
 * Value property reads it back and creates the key on the first write.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Dalmevel.Utilities
{
	/// <summary>
	/// Stores whether the Eval dialog should show
	/// </summary>
    [ComVisible(false)]
    public class EvalFlag
	{		
		const string evalName = "eval";
		const string evalSubKey = @"SOFTWARE\Pribevel\ZenvoVel";

		public EvalFlag()
		{
		}

		public static EvalFlagMode Value
		{
			get
			{
				// When the key is missing the result stays Off; when only the value is missing,
				// GetValue returns the supplied 0, which is then cast to the enum.
				EvalFlagMode evalFlag = EvalFlagMode.Off;
				RegistryKey key = Registry.CurrentUser.OpenSubKey(evalSubKey);
				if (key != null)
					evalFlag = (EvalFlagMode)(int)key.GetValue(evalName, 0);
				return evalFlag;
			}
			set
			{
				// Opened writable so SetValue is allowed; if the key is missing it is created
				// instead.
				RegistryKey key = Registry.CurrentUser.OpenSubKey(evalSubKey, true);
				if (key != null)
					key.SetValue(evalName, (int)value);
				else
				{
					key = Registry.CurrentUser.CreateSubKey(evalSubKey);
					key.SetValue(evalName, (int)value);
				}
			}
		}
	}
}
