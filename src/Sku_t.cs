using System;

namespace SKUTool
{
	/// <summary>
	/// Wraps one licence tier Id. The enum values rise from Unknown through Core and Pro to
	/// ProPlus.
	/// </summary>
	public class Sku_t
	{
		public enum Id_t
		{
			Unknown = 0,
			Core = 1,
			Pro = 2,
			ProPlus = 3
		};
		
		Id_t m_Id;

		public Sku_t(Id_t Id)
		{
			// Construct the 'to be' sku licensing and initialize it to the given Id.
			m_Id = Id;
		}

		public Id_t Id
		{
			get
			{
				return m_Id;
			}
		}
		
		/// <summary>
		/// Any value not in the switch, including Unknown, gives the literal "Unknown". That text
		/// is not taken from StringConstants_t.
		/// </summary>
		public static string AsString(Id_t Id)
		{
			// Return a string representation of the licensing Id.
			
			switch(Id)
			{
				case Id_t.Core:
					return StringConstants_t.Core;
				case Id_t.Pro:
					return StringConstants_t.Pro;
				case Id_t.ProPlus:
					return StringConstants_t.ProPlus;
				default:
					return "Unknown";
			}
		}
		
		public string String
		{
			get
			{
				return AsString(m_Id);
			}
		}
	}
}
