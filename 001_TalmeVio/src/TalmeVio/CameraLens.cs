/*
 * Holds a lens's f-stop correction table and converts aperture values into stop offsets relative
 * to f/16. When the table has an exact entry for a value, the entry's corrected value is used
 * instead. ReadSeries loads the table from a two-column CSV, validates each row and sorts the rows
 * by Av. It swaps them into Table only if no error occurred and returns either an error message or
 * an empty string. Serialization stores the instance fields, which the constructor copies from the
 * static version numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.IO;

namespace TalmeVio
{ 
	[Serializable]
    public class CameraLens
	{
		public static int MajorVersion = 1;
		public static int MinorVersion = 0;

		public int majorVersion;
		public int minorVersion;
		public string Description;

		private static double sqrt2 = 1.41421356;

		public class AvSetting: IComparable {
			public double Av,FStop;
			public AvSetting() {Av=16;FStop=16;}
			public AvSetting(double x, double y) {Av=x;FStop=y;}

			int IComparable.CompareTo(Object obj)
			{
				AvSetting x = (AvSetting) obj;
				if( x.Av > Av ) return -1;
				if( x.Av == Av ) return 0;
				return 1;
			}
		};

		[System.Xml.Serialization.XmlElementAttribute(typeof(CameraLens.AvSetting))]
		public ArrayList Table;
		
		public CameraLens() {
			majorVersion = CameraLens.MajorVersion;
			minorVersion = CameraLens.MinorVersion;
			this.Description = "No f-stop correction";
			Table = new ArrayList();
		}

		/// <summary>
		/// Each factor of sqrt2 is one stop, so the result is log base sqrt2 of x minus 8. For
		/// example, x=8 gives 6-8=-2, and x=32 gives 10-8=2.
		/// </summary>
		public static double AvStopBase16(double x)
		{
			return ((Math.Log( x, sqrt2) - Math.Log(16.0, sqrt2)) );
		}

		/// <summary>
		/// Matching is exact equality on Av. A value with no entry in the table is converted as it
		/// is.
		/// </summary>
		public double AvStop(double x)
		{
			foreach( AvSetting a in Table)
			{
				if( a.Av == x ) return AvStopBase16(a.FStop);
			}
			return AvStopBase16(x);
		}

		// read a .csv file into rows of fields
		private List<string[]> ReadCSV( string filename )
		{
			// Any read failure, including a missing file, is swallowed, and ReadSeries then
			// reports the file as empty.
			List<string[]> items = new List<string[]>();
			try {
				using (StreamReader sr = new StreamReader(filename))
				{
					string line;
					while ((line = sr.ReadLine()) != null)
					   items.Add( line.Split(new char[] {','}) );
				}
			} catch ( Exception ) {
			}
			return( items );
		}

      	// read lens characteristics from a .csv file
		public string ReadSeries( string filename )
		{
			string error = "";
               ArrayList tmp_Table = new ArrayList();
			int i = -1;
			string[] item = {"?","?"};
			try {
				List<string[]> cf = ReadCSV( filename );
				if( cf.Count <= 0 ) return( filename + " is empty" );
				for( i=0; i<cf.Count; i++ ) {
					item = new string[] {"?","?"};
     					item = (string[]) cf[i];
					// Rows without exactly two fields are skipped silently. Parsing uses the
					// invariant culture, so the decimal point is always '.'.
					if( item.Length == 2 ) {
						double x = System.Double.Parse( item[0], System.Globalization.CultureInfo.InvariantCulture );
						double y = System.Double.Parse( item[1], System.Globalization.CultureInfo.InvariantCulture );
						if( (x < 1) || (y<1) ) error = "Av value can't be less than 1.0";
						if( (x > 90) || (y>90) ) error = "Av value can't be greater than 90.0";
						if( error.Length >0 ) throw new Exception( error );
						tmp_Table.Add( new AvSetting(x,y) );
					}
				}	// for

				// sort items!
				tmp_Table.Sort();
			} catch( Exception ex ) {
				if( i >= 0 ) {
					try {
						error = System.String.Format( "{0}\nLine {1}  '{2},{3}'", ex.Message, i+1, item[0], item[1] );
					} catch { error = System.String.Format( "Error '{0}'\nIn file {1}", ex.Message, filename ); }
				} else
					error = System.String.Format( "Error '{0}'\nIn file {1}", ex.Message, filename );
			}

			// Table is replaced only when every row passed, so a failed load leaves the previous
			// table intact. The copies come out sorted ascending by Av through
			// AvSetting.CompareTo.
			if( error.Length == 0 ) {
				// apply tmp_Table to this.Table
				this.Table.Clear();		// remove all items
				foreach( AvSetting av in tmp_Table ) {
					this.Table.Add( new AvSetting(av.Av, av.FStop) );
				}
			}
			return( error );
		}
	}
}
