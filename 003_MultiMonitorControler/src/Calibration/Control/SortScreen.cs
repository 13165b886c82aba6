using System;
using System.Collections;
using System.Windows.Forms;

namespace Calibration.Control
{
	class SortScreen
	{
		/// <summary>
		/// constractor of class
		/// </summary>
		public SortScreen()
		{
		}

		/// <summary>
		/// sort of Screen object
		/// </summary>
		/// <param name="_scs"> Screen objects array before sort( 0=TOP_LEFT_MANIN=WndowsDesktopPostion00 )</param>
		/// <returns> Screen objects array after Sort (0=TOP_LEFT)</returns>
		public Screen[] Sort(Screen[] _scs)
		{
			//system MUT=1 -> return original array
			if( _scs.Length <= 1 )
			{
				// A single screen or an empty array comes back as the same array, not a copy.
				return _scs;
			}

			// On any failure while sorting, this result is filled in the input order instead, so
			// callers always get a full array.
			Screen[] sca_scAfterSort = new Screen[_scs.Length];

			ArrayList  al_sscCollection = new ArrayList();
			// search minX, minY
			int minX = 0;
			int minY = 0;

			// transrate TYPE 
			try
			{
				// log screem
				for( int i=0; i<_scs.Length; i++ )
				{
					// log
					System.Diagnostics.Trace.WriteLine
					(
						"TRACE: SortScreen::Sort() normal Panel No." +
						(i+1).ToString() +
						" " +
						MultiMonitorControler.Misc.ScreenClassCutDeviceName( _scs[i].DeviceName ) +
						" x(screen),y(screen),w,h = " +
						_scs[i].Bounds.Left.ToString().PadLeft(5, ' ') + "," +
						_scs[i].Bounds.Top.ToString().PadLeft(5, ' ') + "," +
						_scs[i].Bounds.Width.ToString().PadLeft(5, ' ') + "," +
						_scs[i].Bounds.Height.ToString().PadLeft(5, ' ') 
					);
				}

				// minX and minY start at 0, so they only go negative; screens left of or above the
				// main desktop origin pull them below zero.
				foreach( Screen sc in _scs )
				{
					minX = minX > sc.Bounds.X ? sc.Bounds.X : minX;
					minY = minY > sc.Bounds.Y ? sc.Bounds.Y : minY;
				}
				//  SortScreenInfo LIST 
				foreach( Screen sc in _scs )
				{
					// Each entry keeps the shared minimum so its key is measured from the leftmost
					// and topmost edge of the whole desktop.
					al_sscCollection.Add( new SortScreenInfo( sc, minX, minY ) );
				}

				// LIST SORT
				al_sscCollection.Sort( new SortScreenCompare() );

				// transrate TYPE SortScreenInfo.sc TO Screen
				for( int i=0; i<_scs.Length; i++ )
				{
					// The sorted list holds exactly one entry per input screen, so indexes line up
					// one to one.
					sca_scAfterSort[i] = ( (SortScreenInfo)al_sscCollection[i] ).sc;
				}
			}
			catch
			{
				// Fallback keeps the original order if a comparer or a Bounds read throws.
				for( int i=0; i<_scs.Length; i++ )
				{
					sca_scAfterSort[i] = _scs[i];
				}
			}

			// log screem
			for( int i=0; i<sca_scAfterSort.Length; i++ )
			{
				// log
				System.Diagnostics.Trace.WriteLine
				(
					"TRACE: SortScreen::Sort() after  Panel No." +
					(i+1).ToString() +
					" " +
					MultiMonitorControler.Misc.ScreenClassCutDeviceName( sca_scAfterSort[i].DeviceName ) +
					" x(screen),y(screen),w,h = " +
					sca_scAfterSort[i].Bounds.Left.ToString().PadLeft(5, ' ') + "," +
					sca_scAfterSort[i].Bounds.Top.ToString().PadLeft(5, ' ') + "," +
					sca_scAfterSort[i].Bounds.Width.ToString().PadLeft(5, ' ') + "," +
					sca_scAfterSort[i].Bounds.Height.ToString().PadLeft(5, ' ') 
				);
			}
			
			// return Sorted Screen[]
			return sca_scAfterSort;
		}
	}

	// for Sort Class
	class SortScreenInfo
	{
		// Screen object
		public Screen sc{ get; set; }
		public int minX{ get; set; }
		public int minY{ get; set; }

		public SortScreenInfo( Screen _sc, int _minX, int _minY  )
		{
			sc   = _sc;
			minX = _minX;
			minY = _minY;
		}

		// key of SORT
		public string SortStr
		{
			get
			{
				string sortStr = "";

				// NOW POSITIONX OF SC
				int sortPosision = ( sc.Bounds.X + ( sc.Bounds.Width / 2 ) ) - minX;

				sortStr += "X";

				// TO 10 DIGITS 
				sortStr += sortPosision.ToString().PadLeft( 10, '0' );

				// NOW POSITIONY OF SC
				sortPosision = ( sc.Bounds.Y + ( sc.Bounds.Height / 2 ) ) - minY;

				sortStr += "Y";

				// TO 10 DIGITS 
				sortStr += sortPosision.ToString().PadLeft( 10, '0' );
				// X comes before Y in the key, so screens order left to right first and top to
				// bottom only when centre X values are equal.
				return sortStr;
			}
		}
	}

	// CLASSをSORTするためのIcomparer
	class SortScreenCompare : IComparer
	{
		#region IComparer メンバ

		/// <summary>
		/// Ordinal-style string compare of the padded keys; keys of equal length keep the numeric
		/// order.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			SortScreenInfo	targetX = (SortScreenInfo)x;
			SortScreenInfo	targetY = (SortScreenInfo)y;

			// 単純に文字列の比較
			return targetX.SortStr.CompareTo( targetY.SortStr );
		}

		#endregion
	}
}
