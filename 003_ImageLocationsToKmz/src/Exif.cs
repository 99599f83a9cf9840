/*
 * Reads GPS position, altitude, timestamp and orientation from an image file's EXIF properties
 * when an Exif object is constructed. The constructor sets defaults and marks every flag as read,
 * then ReadLocation loads the image by path, detects the byte order and pulls each tag in its own
 * try block, so a missing tag clears only its own flag. Multi-byte values are decoded by ToUInt in
 * the detected order. Afterwards the get methods expose the values and the ok methods report which
 * of them were read.
 */
using System.Text;
using System;
using System.IO;
using System.Drawing;

namespace Image_Locations_To_Kmz
{
	public class Exif 
	{
        private string fileName;

        /// <summary>
        /// Nullable because GetLatitudeAndLongitude returns null when it cannot decode the
        /// rationals; the getters then throw on Value.
        /// </summary>
        private double? latitude, longitude, altitude;
        
        
        private string NS, EW, SL;
        private string[] Date;
			
		/// <summary>
		/// Flags start true and are cleared only when reading their tag throws, so for a
		/// nonexistent file all stay true while the values keep their defaults of 0 and "".
		/// </summary>
		private bool okLat, okLong, okNS,okEW,okAlt,okSL,okDate,okRotate;
		private int Rotate;
		private bool bigEndian;

        private System.Drawing.Image Img;
		
		public Exif() : this("")
		{
		}
		public Exif(string fN) {
			fileName = fN;
			latitude = 0.0;
			longitude = 0.0;
			altitude = 0.0;
			NS = "";
			EW = "";
			SL = "";
			Date = new string[0];
			Rotate = 0;
			okLat = true; okLong = true; okNS = true; okEW = true; okAlt = true; okSL = true; okDate = true; okRotate = true;
			ReadLocation();
		}
		
        private int ReadLocation()
        {
            int errno = 0;
            if (System.IO.File.Exists(fileName))
            {
				 
                // Read from the file by name: Mono's System.Drawing gives no EXIF properties for an image read from a stream.
                Img = System.Drawing.Image.FromFile(fileName);
                bigEndian = FileOrderBigEndian(fileName);
                string dt = "";
                
				try {NS = System.Text.Encoding.ASCII.GetString(new byte[]{Img.GetPropertyItem(0x0001).Value[0]}); }
				catch (System.Exception) { okNS = false;}
				try {EW = System.Text.Encoding.ASCII.GetString(new byte[]{Img.GetPropertyItem(0x0003).Value[0]});} 
				catch (System.Exception) { okEW = false;}				
				// The 19 ASCII bytes of tag 0x0132 split on ':' and ' ' into six fields: year,
				// month, day, hour, minute and second.
				try{for (int k=0;k<0x13;k++ ) dt = dt + System.Text.Encoding.ASCII.GetString(new byte[]{Img.GetPropertyItem(0x0132).Value[k]}) ;Date = dt.Split(new char[]{':',' '});}
				catch (System.Exception) { okDate = false;}
				try{ latitude = GetLatitudeAndLongitude(Img.GetPropertyItem(0x0002), bigEndian);} 
				catch (System.Exception) { okLat = false;}
				try {longitude = GetLatitudeAndLongitude(Img.GetPropertyItem(0x0004), bigEndian);}
				catch (System.Exception) { okLong = false;}
				// One rational: bytes 0 to 3 over bytes 4 to 7; for example 1234/10 gives 123.4.
				try {altitude = Convert.ToDouble(ToUInt(Img.GetPropertyItem(0x0006).Value, 0, 4, bigEndian)) / Convert.ToDouble(ToUInt(Img.GetPropertyItem(0x0006).Value, 4, 4, bigEndian));}
				catch (System.Exception) { okAlt = false;}
				// A reference byte of 0 means above sea level; any other value means below.
				try {SL =        (Img.GetPropertyItem(0x0005).Value[0]==0?"ASL":"BSL");}
				catch (System.Exception) { okSL = false;}
				try 
				{
                    UInt16 orient = (UInt16)ToUInt(Img.GetPropertyItem(0x0112).Value, 0, 2, bigEndian);
					// Orientation 6, 3 and 8 map to 90, 180 and 270 degrees; every other value
					// maps to 0.
					Rotate = orient==8?270:(orient==6?90:(orient==3?180:0));
				}
				catch (System.Exception) { okRotate = false;}

                Img.Dispose();
            }
            
			// West and south references make the value negative; without a reference it stays
			// positive.
			if (EW=="W") longitude = -longitude;
			if (NS=="S") latitude = -latitude;

			return errno;

        }
		// Mono hands a JPEG's EXIF values in the file's byte order, GDI+ on Windows in the machine's (little-endian).
		private static bool FileOrderBigEndian(string fN)
		{
			// Outside Mono the values come in little-endian order, so no header scan is needed.
			if (Type.GetType("Mono.Runtime") == null) return false;
			byte[] head = new byte[65536];
			// Reads at most the first 64 KiB and shrinks the buffer to the bytes actually read.
			using (FileStream fs = File.OpenRead(fN)) Array.Resize(ref head, fs.Read(head, 0, head.Length));
			// Latin-1 maps each byte to one char, so the "MM" byte-order mark after "Exif\0\0" can
			// be found as text.
			return Encoding.GetEncoding(28591).GetString(head).Contains("Exif\0\0MM");
		}
		private static UInt32 ToUInt(byte[] value, int start, int size, bool bigEndian)
		{
			UInt32 u = 0;
			// Byte k is shifted by 8*k in little-endian order or by 8*(size-1-k) in big-endian
			// order; bytes 01 02 give 0x0201 or 0x0102.
			for (int k = 0; k < size; k++) u |= (UInt32)value[start + k] << 8 * (bigEndian ? size - 1 - k : k);
			return u;
		}
		private static double? GetLatitudeAndLongitude(System.Drawing.Imaging.PropertyItem propItem, bool bigEndian)
        {
            try {
                UInt32 degreesNumerator = ToUInt(propItem.Value, 0, 4, bigEndian);
                UInt32 degreesDenominator = ToUInt(propItem.Value, 4, 4, bigEndian);
                UInt32 minutesNumerator = ToUInt(propItem.Value, 8, 4, bigEndian);
                UInt32 minutesDenominator = ToUInt(propItem.Value, 12, 4, bigEndian);
                UInt32 secondsNumerator = ToUInt(propItem.Value, 16, 4, bigEndian);
                UInt32 secondsDenominator = ToUInt(propItem.Value, 20, 4, bigEndian);

            // Degrees plus minutes/60 plus seconds/3600; for example 51/1, 30/1, 36/1 gives 51 +
            // 0.5 + 0.01 = 51.51.
            return Convert.ToDouble(degreesNumerator) / Convert.ToDouble(degreesDenominator) +
                    Convert.ToDouble((Convert.ToDouble(minutesNumerator) / Convert.ToDouble(minutesDenominator)) / 60.0) +
                    Convert.ToDouble((Convert.ToDouble(secondsNumerator) / Convert.ToDouble(secondsDenominator)) / 3600.0);
        }
            catch (System.Exception) 
            {
                return null;
            }
        }
		
		public bool okLatitude() {return okLat;}
		public bool okLongitude() {return okLong;}
		public bool okLatNS() { return okNS;}
		public bool okLongEW() { return okEW;}
		public bool okAltitude() { return okAlt;}
		public bool okSeaLevel() { return okSL;}
		public bool okDateTime() { return okDate;}
		public bool okRotation() { return okRotate;}
		
		
		public double getLatitude() { return latitude.Value; }
        public double getLongitude() { return longitude.Value; }
        public double getAltitude() { return altitude.Value; }
		public string getLatReference() {return NS;}
		public string getLongReference() {return EW;}
		public string getAltReference() {return SL;}
		public string[] getDateTime() { return Date;}
		public int getRotation() { return Rotate;}
		
		
	}
}
