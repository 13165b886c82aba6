/*
 * Maps the pixel rectangles of several displays onto a raw coordinate range. Calculation takes the
 * bounding box of all layouts from the min and max helpers, derives one scale factor per axis, and
 * writes each display's scaled top-left and bottom-right corners back into the same array entries.
 * Sort orders entries in place by x, then y.
 */
using System;


namespace Calibration.Mouse
{
    class MouseScale
    {
        /// <summary>
        /// Packed to exactly 18 bytes with explicit offsets: five signed pixel values come first,
        /// then four unsigned scaled corners, which Calculation fills from the pixel values.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
        public struct DesctopLayout
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            public short width;
            [System.Runtime.InteropServices.FieldOffset(2)]
            public short height;
            [System.Runtime.InteropServices.FieldOffset(4)]
            public short x;
            [System.Runtime.InteropServices.FieldOffset(6)]
            public short y;
            [System.Runtime.InteropServices.FieldOffset(8)]
            public short index;
            [System.Runtime.InteropServices.FieldOffset(10)]
            public UInt16 reft_X;
            [System.Runtime.InteropServices.FieldOffset(12)]
            public UInt16 reft_Y;
            [System.Runtime.InteropServices.FieldOffset(14)]
            public UInt16 right_X;
            [System.Runtime.InteropServices.FieldOffset(16)]
            public UInt16 right_Y;
        }

        /// <summary>
        /// Pixel-to-raw scale factors; each Calculation call sets them and uses them for every
        /// entry.
        /// </summary>
        float bx;
        float by;
        public void Calculation(DesctopLayout[] ds, float rawMaxW, float rawMaxH)
        {
			// Each minimum and each maximum starts at 0, so the bounding box always includes the
			// origin, even when all displays lie on one side of it.
			int minX = MinX(ds);
			int minY = MinY(ds);
			int maxX = MaxX(ds);
			int maxY = MaxY(ds);

			var width = maxX - minX;
			var height = maxY - minY;

            // Example: two 1920x1080 displays at (0,0) and (1920,0) with rawMaxW 65535 give a
            // width of 3840 and bx of about 17.07.
            bx = rawMaxW / (float)width;
            by = rawMaxH / (float)height;
			for (int i=0;i< ds.Length;i++)
			{
                // Set reft up scale
				int x = ds[i].x - minX;
				int y = ds[i].y - minY;
                // Ceiling rounds up, so the second display's left edge of 1920 becomes 32768 in
                // the example. Negative results clamp to 0 before the ushort cast.
                double cX = Math.Ceiling((float)x*bx);
				double cY = Math.Ceiling((float)y*by);
                ds[i].reft_X = (ushort)( (0 > cX) ? 0.0 : cX );
                ds[i].reft_Y = (ushort)( (0 > cY) ? 0.0 : cY );

                // Set right down scale
				int right = ds[i].width + x;
				int bottom = ds[i].height + y;
                double cX2 = Math.Ceiling((float)right*bx);
                double cY2 = Math.Ceiling((float)bottom*by);
                // In the example, the right edge of 3840 scales to 65535; anything larger clamps
                // to the ushort maximum.
                ds[i].right_X = (ushort)( (65535.0 < cX2)? 65535.0 : cX2 );
                ds[i].right_Y = (ushort)( (65535.0 < cY2)? 65535.0 : cY2 );
			}
		}
		int MaxX(DesctopLayout[] ds)
		{
			int max=0;
			for(int i=0;i<ds.Length;i++)
			{
				if (max < ds[i].width+ds[i].x)
				{
					max = ds[i].width + ds[i].x;
				}
			}
			return max;
		}
		int MaxY(DesctopLayout[] ds)
		{
			int max=0;
			for(int i=0;i<ds.Length;i++)
			{
				if (max < ds[i].height+ds[i].y)
				{
					max = ds[i].height+ds[i].y;
				}
			}
			return max;
		}
		int MinX(DesctopLayout[] ds)
		{
			int min=0;
			for(int i=0;i<ds.Length;i++)
			{
				if (min>ds[i].x)
				{
					min = ds[i].x;
				}
			}
			return min;
		}
		int MinY(DesctopLayout[] ds)
        {
            int min = 0;
            for (int i = 0; i < ds.Length; i++)
            {
                if (min > ds[i].y)
                {
                    min = ds[i].y;
                }
            }
            return min;
        }

        /// <summary>
        /// Largest single height or width, regardless of position.
        /// </summary>
        int MaxHeight(DesctopLayout[] ds)
        {
            int max = 0;
            for (int i = 0; i < ds.Length; i++)
            {
                if (max < ds[i].height)
                {
                    max = ds[i].height;
                }
            }
            return max;
        }

        int MaxWidth(DesctopLayout[] ds)
        {
            int max = 0;
            for (int i = 0; i < ds.Length; i++)
            {
                if (max < ds[i].width)
                {
                    max = ds[i].width;
                }
            }
            return max;
        }
		/// <summary>
		/// Bubble sort: each pass swaps neighbours out of order by x, or by y when x is equal, and
		/// ds.Length-1 passes order any input.
		/// </summary>
		void Sort(DesctopLayout[] ds)
		{
			int size = ds.Length;
			DesctopLayout tmp;
			for (int j=0;j<(ds.Length-1);j++)
			{
				for (int i=0;i<(size-1);i++)
				{
					if (ds[i].x == ds[i+1].x)
					{
						if(ds[i].y > ds[i+1].y)
						{
							tmp = ds[i];
							ds[i] = ds[i+1];
							ds[i+1] = tmp;
						}
					}else{
						if (ds[i].x > ds[i+1].x)
						{
							tmp = ds[i];
							ds[i] = ds[i+1];
							ds[i+1] = tmp;
						}
					}
				}
			}
        }
    }
}
