/*
 * Builds small JPEG photos in temporary folders, some with a hand-assembled EXIF block of date,
 * orientation and GPS position, then runs the KMZ converter on them and checks what it writes: the
 * single KML inside Image_Locations.kmz, the point shapefile, its .prj and the log. Jpeg assembles
 * the TIFF structure through Ifd, Dms, Rational and Num, all sharing one byte-order function so a
 * big-endian block stays consistent throughout. Kml and Placemarks reduce the KML to "name angle
 * lon,lat,alt" strings that the tests compare. The fixture runs in a single-threaded apartment
 * because the tests create and run Windows Forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using EGIS.ShapeFileLib;
using Image_Locations_To_Kmz;
using Ionic.Zip;
using NUnit.Framework;

namespace EvnoMex.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class Image_Locations_To_KmzTests
    {
        /// <summary>
        /// Positions as hemisphere, degrees, minutes and seconds for latitude, then the same for
        /// longitude. Pittsburgh gives 40 + 26/60 + 46.14/3600 = 40.44615 and 79.9822222, negated
        /// for west; Sydney gives 33.86 south and 151.21 east.
        /// </summary>
        const string Pittsburgh = "N 40 26 46.14 W 79 58 56", Sydney = "S 33 51 36 E 151 12 36";

        /// <summary>
        /// Writes an 8x8 JPEG. Unless exif is false it carries an EXIF block: the date
        /// 2019:07:14 10:20:30, the orientation and, when gps is given ("N d m s W d m s"), the GPS
        /// references, degrees/minutes/seconds and the altitude 250.5 m above sea level; its numbers
        /// in little-endian ("II") order, or big-endian ("MM") when bigEndian is set.
        /// </summary>
        static string Jpeg(string folder, string name, ushort orientation = 1, string gps = null, bool exif = true, bool bigEndian = false)
        {
            // Every multi-byte number in the TIFF block goes through this one function, so
            // offsets, counts and rationals all follow the byte order named in the header.
            Func<long, int, byte[]> num = (v, size) => Num(v, size, bigEndian);
            MemoryStream jpeg = new MemoryStream();
            // A real encoded JPEG is saved first, and its bytes are split after the two-byte
            // start-of-image marker so the APP1 segment can be put in between.
            using (Bitmap b = new Bitmap(8, 8)) b.Save(jpeg, ImageFormat.Jpeg);
            byte[] image = jpeg.ToArray();
            string path = Path.Combine(folder, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(image, 0, 2);
                if (exif)
                {
                    // IFD0 entries as (tag, TIFF type, count, value bytes). The orientation is one
                    // SHORT that fits inline, and the date is a 20-byte ASCII string with its
                    // ending zero, so it goes to the data area after the directory.
                    var ifd0 = new List<(ushort, ushort, int, byte[])> { (0x0112, 3, 1, num(orientation, 2)), (0x0132, 2, 20, Encoding.ASCII.GetBytes("2019:07:14 10:20:30\0")) };
                    // Offset of the GPS directory, counted from the start of the TIFF header: 8
                    // header bytes, a 2-byte entry count, 12 bytes for each of three entries (the
                    // two above plus the GPS pointer added next), 4 bytes of next-directory offset
                    // and the 20-byte date, so 8 + 2 + 36 + 4 + 20 = 70. Another IFD0 entry or a
                    // longer value would change this sum.
                    int gpsAt = 8 + 2 + 12 * (ifd0.Count + 1) + 4 + 20;
                    if (gps != null) ifd0.Add((0x8825, 4, 1, num(gpsAt, 4)));
                    // TIFF header: the byte-order mark, the number 42 and the offset 8 of IFD0,
                    // which follows at once.
                    byte[] tiff = Encoding.ASCII.GetBytes(bigEndian ? "MM" : "II").Concat(num(42, 2)).Concat(num(8, 4)).Concat(Ifd(8, ifd0, num)).ToArray();
                    if (gps != null)
                    {
                        // g holds the latitude reference at 0 with its degrees, minutes and
                        // seconds at 1 to 3, then the longitude reference at 4 with its three
                        // parts at 5 to 7.
                        string[] g = gps.Split(' ');
                        // GPS entries 1 to 6: latitude reference, latitude, longitude reference,
                        // longitude, an altitude reference byte of 0 (above sea level) and the
                        // altitude 2505/10 = 250.5 m.
                        tiff = tiff.Concat(Ifd(gpsAt, new List<(ushort, ushort, int, byte[])> {
                            (1, 2, 2, Encoding.ASCII.GetBytes(g[0] + "\0")), (2, 5, 3, Dms(g, 1, num)),
                            (3, 2, 2, Encoding.ASCII.GetBytes(g[4] + "\0")), (4, 5, 3, Dms(g, 5, num)),
                            (5, 1, 1, new byte[] { 0 }), (6, 5, 1, Rational(2505, 10, num)) }, num)).ToArray();
                    }
                    // APP1 marker, then its length in big-endian, which JPEG segments use whatever
                    // the TIFF order. The length counts its own two bytes and the six bytes of
                    // "Exif\0\0" besides the TIFF block, hence the + 8.
                    w.Write(new byte[] { 0xFF, 0xE1, (byte)((tiff.Length + 8) >> 8), (byte)(tiff.Length + 8) });
                    w.Write(Encoding.ASCII.GetBytes("Exif\0\0"));
                    w.Write(tiff);
                }
                // The rest of the original JPEG after its start marker, so the EXIF segment sits
                // right behind that marker.
                w.Write(image, 2, image.Length - 2);
            }
            return path;
        }

        /// <summary>A TIFF directory at offset start: its entries, then the values longer than 4 bytes.</summary>
        static byte[] Ifd(int start, List<(ushort tag, ushort type, int count, byte[] value)> entries, Func<long, int, byte[]> num)
        {
            // m collects the directory itself, starting with the 2-byte entry count; data collects
            // the values too long to sit inline.
            List<byte> m = new List<byte>(num(entries.Count, 2)), data = new List<byte>();
            foreach (var e in entries)
            {
                m.AddRange(num(e.tag, 2).Concat(num(e.type, 2)).Concat(num(e.count, 4)));
                // Values of up to 4 bytes are padded to 4 and stored in the entry. Longer ones get
                // an offset past the whole directory (start + 2 + 12 per entry + 4) plus what data
                // already holds. For IFD0 at 8 with three entries, the date lands at 8 + 2 + 36 +
                // 4 = 50.
                if (e.value.Length <= 4) m.AddRange(e.value.Concat(new byte[4 - e.value.Length]));
                else { m.AddRange(num(start + 2 + 12 * entries.Count + 4 + data.Count, 4)); data.AddRange(e.value); }
            }
            // A next-directory offset of 0 ends the chain, then the out-of-line values follow in
            // the order their offsets were handed out.
            return m.Concat(num(0, 4)).Concat(data).ToArray();
        }

        /// <summary>
        /// Three RATIONALs from g[i], g[i+1] and g[i+2]: whole degrees and minutes over 1, and
        /// seconds scaled to hundredths, so "46.14" becomes 4614/100. The invariant culture keeps
        /// the decimal point readable under any system culture.
        /// </summary>
        static byte[] Dms(string[] g, int i, Func<long, int, byte[]> num)
        {
            return Rational(int.Parse(g[i]), 1, num).Concat(Rational(int.Parse(g[i + 1]), 1, num)).Concat(Rational((int)Math.Round(double.Parse(g[i + 2], System.Globalization.CultureInfo.InvariantCulture) * 100), 100, num)).ToArray();
        }

        /// <summary>
        /// An EXIF RATIONAL: numerator, then denominator, 4 bytes each.
        /// </summary>
        static byte[] Rational(int n, int d, Func<long, int, byte[]> num) { return num(n, 4).Concat(num(d, 4)).ToArray(); }

        /// <summary>The size lowest bytes of v, least significant first, or most significant first when bigEndian.</summary>
        static byte[] Num(long v, int size, bool bigEndian)
        {
            // BitConverter gives the long in the machine's order, least significant byte first on
            // little-endian hardware. Take keeps only size bytes, so the value must fit in them.
            byte[] b = BitConverter.GetBytes(v).Take(size).ToArray();
            return bigEndian ? Enumerable.Reverse(b).ToArray() : b;
        }

        /// <summary>
        /// Returns the text of the only entry in Image_Locations.kmz. It fails if a loose
        /// Image_Locations.kml is left beside the archive or if the archive holds more than one
        /// entry.
        /// </summary>
        static string Kml(string folder)
        {
            Assert.IsFalse(File.Exists(Path.Combine(folder, "Image_Locations.kml")));
            using (ZipFile zip = ZipFile.Read(Path.Combine(folder, "Image_Locations.kmz")))
            using (StreamReader r = new StreamReader(zip.Entries.Single().OpenReader()))
                return r.ReadToEnd();
        }

        /// <summary>
        /// Each match gives the placemark name (word characters only), the angle from its
        /// rotate(...deg) style and the coordinates with tabs removed. Names with spaces or symbols
        /// do not match, which is why the ampersand test parses the XML instead.
        /// </summary>
        static string[] Placemarks(string kml)
        {
            return Regex.Matches(kml, "<name>(\\w+)</name>.*?rotate\\((\\d+)deg\\).*?<coordinates>([^<]*)</coordinates>")
                .Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value.Replace("\t", "")).ToArray();
        }

        [Test]
        public void QuietRunPlacesOnlyTheFirstPhotoOnTheTrialLicence()
        {
            string folder = Ui.NewFolder();
            Jpeg(folder, "a.jpg", gps: Pittsburgh);
            Jpeg(folder, "b.JPEG", gps: Sydney);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a photo");
            // The trial licence places only one photo, and which one depends on the order GetFiles
            // returns. The expected values therefore follow whichever non-text file comes first.
            string first = new DirectoryInfo(folder).GetFiles().First(f => f.Extension != ".txt").Name;
            // lon, lat in the shapefile and in the KML: west and south are negative
            double[] at = first == "a.jpg" ? new[] { -79.9822222, 40.44615 } : new[] { 151.21, -33.86 };
            // The KML carries six decimals, while the shapefile keeps the full value, checked to
            // 1e-7 below.
            string coordinates = first == "a.jpg" ? "-79.982222,40.44615,250.5" : "151.21,-33.86,250.5";

            // the folder named from the one above it, on a system with a decimal comma
            Assert.IsTrue(Ui.ClosesItself(Ui.InCulture("de-DE", () => Ui.InFolder(Path.GetDirectoryName(folder), () => new Form_Image_Locations_To_Kmz(new[] { Path.GetFileName(folder) })))));

            // Orientation defaults to 1, so the expected angle is 0.
            Assert.AreEqual(new[] { Path.GetFileNameWithoutExtension(first) + " 0 " + coordinates }, Placemarks(Kml(folder)));
            ShapeFile shp = new ShapeFile(Path.Combine(folder, "Image_Locations.shp"));
            Assert.AreEqual(ShapeType.Point, shp.ShapeType);
            Assert.AreEqual(1, shp.RecordCount);
            // First part, first point of record 0.
            PointD p = shp.GetShapeDataD(0)[0][0];
            Assert.That(new[] { p.X, p.Y }, Is.EqualTo(at).Within(1e-7));
            Assert.AreEqual(new[] { "FileName", "Date", "Longitude", "Latitude", "Altitude" }, shp.GetAttributeFieldNames());
            string[] values = shp.GetAttributeFieldValues(0);
            // The FileName attribute is compared only at its end, so it may carry the folder path
            // before the name.
            StringAssert.EndsWith(first, values[0]);
            // the date as the system writes it; the numbers with a decimal point, as dBase has them
            Assert.AreEqual(new[] { new DateTime(2019, 7, 14, 10, 20, 30).ToString(new CultureInfo("de-DE")), at[0].ToString(CultureInfo.InvariantCulture), at[1].ToString(CultureInfo.InvariantCulture), "250.5" }, values.Skip(1));
            StringAssert.StartsWith("GEOGCS[\"GCS_WGS_1984\"", File.ReadAllText(Path.Combine(folder, "Image_Locations.prj")));
            // The second photo is left out by the trial licence, and the log says so.
            StringAssert.Contains("Trial Version: Only 1 Point written to file.", File.ReadAllText(Path.Combine(folder, "Image_Locations.log")));
        }

        [Test]
        public void PhotoWithoutGpsTagsGetsNoPlacemarkAndItsFileDate()
        {
            string folder = Ui.NewFolder();
            DateTime written = new DateTime(2018, 3, 4, 5, 6, 7);
            // The file's last write time is set so the date fallback below has a known value.
            File.SetLastWriteTime(Jpeg(folder, "plain.jpg", exif: false), written);

            // Given a folder argument, the constructor runs the whole conversion, since the output
            // is read right after without showing the form.
            new Form_Image_Locations_To_Kmz(new[] { folder });

            Assert.IsEmpty(Placemarks(Kml(folder)));
            ShapeFile shp = new ShapeFile(Path.Combine(folder, "Image_Locations.shp"));
            PointD p = shp.GetShapeDataD(0)[0][0];
            // With no EXIF the point is placed at 0, 0 and every number attribute is 0. The date
            // falls back to the file's last write time in the current culture's format.
            Assert.AreEqual(new[] { 0.0, 0.0 }, new[] { p.X, p.Y });
            Assert.AreEqual(new[] { written.ToString(), "0", "0", "0" }, shp.GetAttributeFieldValues(0).Skip(1));
        }

        [Test]
        public void PhotoNameWithAnAmpersandIsEscapedInTheKml()
        {
            string folder = Ui.NewFolder();
            Jpeg(folder, "Tom & Jerry.jpg", gps: Sydney);
            new Form_Image_Locations_To_Kmz(new[] { folder });
            XNamespace kml = "http://www.opengis.net/kml/2.2";
            // XDocument.Parse fails on an unescaped '&', so reading the name back shows it was
            // written as an entity. The KML 2.2 namespace is needed to find the elements.
            Assert.AreEqual("Tom & Jerry", XDocument.Parse(Kml(folder)).Descendants(kml + "Placemark").Single().Element(kml + "name").Value);
        }

        [Test]
        public void OrientationTagTurnsThePlacemarkImage()
        {
            // 3, 6 and 8 turn the photo; a mirrored orientation (5) is not turned
            foreach (int[] turn in new[] { new[] { 3, 180 }, new[] { 6, 90 }, new[] { 8, 270 }, new[] { 5, 0 } })
            {
                string folder = Ui.NewFolder();
                Jpeg(folder, "turned.jpg", (ushort)turn[0], Pittsburgh);
                new Form_Image_Locations_To_Kmz(new[] { folder });
                // Only the name and angle of the single placemark are compared.
                Assert.AreEqual("turned " + turn[1], string.Join(" ", Placemarks(Kml(folder)).Single().Split(' ').Take(2)));
            }
        }

        [Test]
        public void BigEndianExifIsReadInItsOwnByteOrder()
        {
            string folder = Ui.NewFolder();
            // Orientation 6 with a position written big-endian: 40 + 26/60 + 46.3/3600 = 40.446194
            // and -(79 + 56/60 + 56/3600) = -79.948889.
            Jpeg(folder, "mm.jpg", 6, "N 40 26 46.3 W 79 56 56", bigEndian: true);
            new Form_Image_Locations_To_Kmz(new[] { folder });
            Assert.AreEqual(new[] { "mm 90 -79.948889,40.446194,250.5" }, Placemarks(Kml(folder)));
            ShapeFile shp = new ShapeFile(Path.Combine(folder, "Image_Locations.shp"));
            // The Longitude, Latitude and Altitude attributes are rounded to six places and
            // compared as the current culture prints them, so the check holds under any decimal
            // separator.
            Assert.AreEqual(new[] { (-79.948889).ToString(), 40.446194.ToString(), 250.5.ToString() }, shp.GetAttributeFieldValues(0).Skip(2).Select(v => Math.Round(double.Parse(v), 6).ToString()));
        }

        [Test]
        public void SubfolderOptionFindsPhotosBelowAndKmzAloneWithoutTheShapeOption()
        {
            string folder = Ui.NewFolder();
            Jpeg(Directory.CreateDirectory(Path.Combine(folder, "sub")).FullName, "below.jpg", gps: Sydney);

            // A form without arguments waits for the user. The folder is then handed to the
            // overload of the input-folder handler that takes a string, which Ui.Call picks by
            // argument count and types.
            Form_Image_Locations_To_Kmz form = new Form_Image_Locations_To_Kmz(new string[0]);
            Ui.Call(form, "button_ShpFileIn_Click_1", folder);
            Button create = Ui.Get<Button>(form, "button_createKmzF");
            // The only photo lies in a subfolder, so creating stays disabled until subfolders are
            // searched.
            Assert.IsFalse(create.Enabled);
            Ui.Get<CheckBox>(form, "checkBox_Subdirectory").Checked = true;
            Assert.IsTrue(create.Enabled);
            Ui.Get<CheckBox>(form, "checkBox_shp").Checked = false;
            // Without the shape option the button names only the KMZ.
            Assert.AreEqual("Create Kmz File", create.Text);
            Ui.Call(form, "button_createShapeF_Click", null, null);
            form.Close();

            Assert.AreEqual(new[] { "below 0 151.21,-33.86,250.5" }, Placemarks(Kml(folder)));
            // No shapefile is written when its option is off.
            Assert.IsFalse(File.Exists(Path.Combine(folder, "Image_Locations.shp")));
        }
    }
}
