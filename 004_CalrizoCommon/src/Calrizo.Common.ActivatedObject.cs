using System.Globalization;

namespace Calrizo.Common
{
	/// <summary>
	/// Implements the activated object paradigm for a specific product.
	/// </summary>
	public abstract class ActivatedObject
	{
		#region private members

		private static string ACTIVATION_FAILURE = "INVALID ACTIVATION KEY";
		internal static bool m_activated							= false;
		internal static string m_licensee							= "Not Activated";
		internal static int m_checksum								= int.MinValue;

		#endregion

		#region public interface

		internal static int ClassChecksum { set {m_checksum = value;} }

		/// <summary>
		/// When this property it is set it will handle its activation key string and set the Licensee name.
		/// </summary>
		public string ActivationKey	{
			// The setter writes static fields, so every instance shares one activation state.
			set {
				if (string.IsNullOrEmpty(value))	{	// null or empty string means failed activation
					m_activated = false;
					m_licensee = ACTIVATION_FAILURE;
					return;
				}
				m_licensee = "";
				// int.MinValue marks a checksum never set through ClassChecksum.
				if (m_checksum == int.MinValue) {
					m_licensee = "CAN'T ACTIVATE UNLESS CHECKSUM IS SET FIRST";
					return;
				}

				string key = value;
				long lng = long.MinValue;
				// Each character needs exactly 16 hex digits, so any other length is rejected.
				if (key.Length % 16 != 0)	{
					m_licensee = ACTIVATION_FAILURE;
					return;
				}
				for (int j=0; j < key.Length; j += 16) {
					try {
						string substr = key.Substring(j,16); //Decode each character one at a time
						lng = long.Parse(substr, NumberStyles.HexNumber);
						// Each 16-digit hex block divided by the checksum gives one character
						// code. With checksum 1000, a block worth 65000 yields 'A'. A zero
						// checksum throws and is caught below.
						char newchar = (char)(lng / m_checksum);	// check sum extracts one character
						m_licensee += newchar;  
					} catch {
						m_licensee = ACTIVATION_FAILURE;
						return;
					}
				}
				m_activated = true;
			}
		}

		/// <summary>
		/// A read only string that will contain the licensee name based on the value of its 
		/// ActivationKey property.
		/// </summary>
		public static string Licensee				{get {return m_licensee;}}

		/// <summary>
		/// A readonly boolean that will indicate whether or not the product has not been activated.
		/// </summary>
		public static bool NotActivated				{get {return !m_activated;}}

		/// <summary>
		/// A readonly boolean that will indicate whether or not the product has been activated.
		/// </summary>
		public static bool Activated					{get {return m_activated;}}

		#endregion
	}
}
