using System;

namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Tagesfarben-Objekt für ZeitplanerOnline
	/// </summary>
	public class ZplOnlineTagesfarbe
	{
		private string m_farbeId;
		private int m_typeOfDrawing;
		private int m_drawingType;
		private double m_value;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ZplOnlineTagesfarbe()
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="farbe">Farb-Objekt</param>
		public ZplOnlineTagesfarbe(IFarbe farbe)
		{
            // Null is refused at once, so it cannot fail later while reading the Id.
            if (farbe == null)
            {
                throw new ArgumentNullException("farbe");
            }

			this.FarbeId = farbe.ID;

			// A plain IFarbe without ITagesFarbe keeps TypeOfDrawing, DrawingType and Value at 0.
			ITagesFarbe tagesFarbe = farbe as ITagesFarbe;

			if (tagesFarbe != null)
			{
				// The enums are sent as their integer values, so renumbering them changes what the
				// server stores.
				this.TypeOfDrawing = (int)tagesFarbe.TypeOfDrawing;
				this.DrawingType = (int)tagesFarbe.DrawingType;
				this.Value = tagesFarbe.Value;
			}
		}

		/// <summary>
		/// Die Farb-Id
		/// </summary>
		public string FarbeId
		{
			get { return m_farbeId; }
			set { m_farbeId = value; }
		}		

		/// <summary>
		/// Eine Angabe zum TypeOfDrawing
		/// </summary>
		public int TypeOfDrawing
		{
			get { return m_typeOfDrawing; }
			set { m_typeOfDrawing = value; }
		}		
				
		/// <summary>
		/// Eine Angabe zum DrawingType
		/// </summary>
		public int DrawingType
		{
			get { return m_drawingType; }
			set { m_drawingType = value; }
		}		
			
		/// <summary>
		/// Der Wert
		/// </summary>
		public double Value
		{
			get { return m_value; }
			set { m_value = value; }
		}	
	}
}
