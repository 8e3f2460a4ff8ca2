/*
 * Batch round-trip tool for vector images. It walks an input directory tree, loads each .svg into
 * a VectorialImage, writes it to the output folder as .xml or .dat, reads that file back, and can
 * render both the loaded and the reloaded image to BMP files for comparison. One
 * SerializationSession per run holds the serializer, stopwatches around load, serialize and
 * deserialize, and the lists of input and output files, and its totals are traced at the end.
 * Output names keep only the svg file name, so svgs from different folders land in one flat output
 * folder, and the session rejects an output path already produced.
 */
using System;
using System.IO;
using System.Diagnostics;
using SysaVo.ChartFX;
using SysaVo.ChartFX.Base;
using System.Drawing;
using System.Drawing.Imaging;

namespace ChartFX.WinForms.Gauge.VectorialEngine.Serialization
{
	internal class VectorialImageLibrarySerializer
	{
        private bool m_generateBitmap;
        private VectorialImageSerializationType m_formatting;
        private string m_inputPath;
        private string m_outputPath;
        private string m_bitmapPath;

        /// <summary>
        /// Stores the settings and clears the bitmap folder left by an earlier run.
        /// </summary>
        public VectorialImageLibrarySerializer(string inputPath, string outputPath, VectorialImageSerializationType formatting, bool generateBitmap)
        {
            m_inputPath = inputPath;
            m_outputPath = outputPath;
            m_formatting = formatting;
            m_generateBitmap = generateBitmap;

            // The BitmapPath getter creates the folder before returning it, so the recursive
            // delete always finds it. Since m_bitmapPath is still null here, this always targets
            // outputPath\bitmap. Later reads of BitmapPath recreate the folder.
            Directory.Delete(BitmapPath, true);
        }

        /// <summary>
        /// Standalone helper that loads one svg and renders it to an image file in the given
        /// format, without any session.
        /// </summary>
        public static void SaveImage(FileInfo svgFile, FileInfo bitmapFile, ImageFormat format)
        {
            using (VectorialImage loadedImage = new VectorialImage())
            {
                using (StreamReader reader = svgFile.OpenText())
                {
                    loadedImage.LoadFromStream(reader);
                }

                SaveBitmap(loadedImage, bitmapFile, format);
            }
        }

        private static void SaveBitmap(VectorialImage imageState, FileInfo fi, ImageFormat format)
        {
            using (VectorialRenderer renderer = imageState.CreateRenderer(true))
            {
                // The renderer's size is rounded up, so 120.2 by 80.0 gives a 121 by 80 bitmap.
                using (Bitmap bitmap = new Bitmap((int)Math.Ceiling(renderer.Size.Width), (int)Math.Ceiling(renderer.Size.Height)))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        IGraphicsEx gfx  = new GraphicsEx(graphics);

                        gfx.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        gfx.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

                        // Areas the image does not cover come out white in the saved file.
                        gfx.FillRectangle(Brushes.White, 0, 0, bitmap.Width, bitmap.Height);

                        renderer.Render(gfx, null);
                        // FileInfo.Create overwrites any existing file with the same name.
                        using (FileStream fs = fi.Create())
                        {
                            bitmap.Save(fs, format);
                        }
                    }
                }

            }
        }

        public string BitmapPath
        {
            get
            {
                string pathToUse;
                // An explicitly assigned path wins over the default "bitmap" subfolder of the
                // output path.
                if (m_bitmapPath == null)
                {
                    pathToUse = Path.Combine(m_outputPath, "bitmap");
                }
                else
                {
                    pathToUse = m_bitmapPath;
                }

                // Reading the property creates the folder if it does not exist.
                Directory.CreateDirectory(pathToUse);
                return pathToUse;
            }
            set
            {
                m_bitmapPath = value;
            }
        }

        public string Extension
        {
            get
            {
                // Any formatting other than Xml gets ".dat".
                return (m_formatting == VectorialImageSerializationType.Xml ? ".xml" : ".dat");
            }
        }

        /// <summary>
        /// Round-trips one svg: load, serialize to the output folder, deserialize from that file,
        /// then register both files with the session.
        /// </summary>
        private void Serialize(SerializationSession session, FileInfo svgFile)
        {
            Trace.WriteLine(string.Format("Serialization of {0}...", svgFile.FullName));

            string fileName = Path.GetFileNameWithoutExtension(svgFile.Name);
            // Only the file name is kept, so "icons/dial.svg" with Xml formatting becomes
            // outputPath/dial.xml.
            FileInfo fi = new FileInfo(Path.Combine(m_outputPath, fileName + Extension));

            using (VectorialImage loadedImage = new VectorialImage())
            {
                using (StreamReader reader = svgFile.OpenText())
                {
                    // Only LoadFromStream is inside the timed span. Opening the file is not timed.
                    session.SvgLoadingWatch.Start();

                    loadedImage.LoadFromStream(reader);

                    session.SvgLoadingWatch.Stop();

                    Trace.WriteLine(string.Format("{0} was loaded.", svgFile.FullName));

                }

                using (FileStream fs = fi.Create())
                {
                    session.SvgSerializationWatch.Start();

                    session.Serializer.Serialize2(loadedImage, fs);

                    session.SvgSerializationWatch.Stop();

                    Trace.WriteLine(string.Format("{0} was serialized.", svgFile.FullName));
                }

                // The "_before" bitmap shows the image as loaded from svg, for comparison with
                // "_after".
                if (m_generateBitmap)
                {
                    SaveBitmap(loadedImage, new FileInfo(Path.Combine(BitmapPath, fileName + "_before.bmp")), ImageFormat.Bmp);
                    Trace.WriteLine(string.Format("{0} was exported to bitmap.", svgFile.FullName));
                }
            }

            // Reads back the file just written, so a deserialization problem shows up per file.
            using (FileStream fs = fi.OpenRead())
            {
                session.SvgDeserializationWatch.Start();

                VectorialImage state = session.Serializer.Deserialize(fs);
                try
                {
                session.SvgDeserializationWatch.Stop();
                Trace.WriteLine(string.Format("{0} was deserialized.", svgFile.FullName));

                if (m_generateBitmap)
                {
                    SaveBitmap(state, new FileInfo(Path.Combine(BitmapPath, fileName + "_after.bmp")), ImageFormat.Bmp);
                    Trace.WriteLine(string.Format("{0} was exported to bitmap.", svgFile.FullName));
                }
                }
                finally
                {
                // The deserialized image is disposed even if rendering the "_after" bitmap throws.
                state.Dispose();
                }
            }

            // Registration happens after the file was written, so a duplicate is reported after
            // the earlier output has already been overwritten.
            session.AddFiles(svgFile, fi);
        }

        /// <summary>
        /// Per-run state shared by every Serialize call of one walk.
        /// </summary>
        class SerializationSession
        {
            private System.Collections.ArrayList m_serializedFiles;
            private System.Collections.ArrayList m_svgFiles;
            private VectorialImageSerializer m_serializer;
            private HighResStopwatch m_svgLoadingWatch;
            private HighResStopwatch m_svgSerializationWatch;
            private HighResStopwatch m_svgDeserializationWatch;

            public SerializationSession(VectorialImageSerializer serializer)
            {
                m_serializer = serializer;
                m_serializedFiles = new System.Collections.ArrayList();
                m_svgFiles = new System.Collections.ArrayList();
                m_svgLoadingWatch = new HighResStopwatch();
                m_svgSerializationWatch = new HighResStopwatch();
                m_svgDeserializationWatch = new HighResStopwatch();
            }



            public void AddFiles(FileInfo svgFile, FileInfo serializedFile)
            {
                // Linear scan with exact string comparison of full paths. For example, a/x.svg and
                // b/x.svg both map to out/x.dat, and the second one throws.
                foreach (FileInfo fi in m_serializedFiles)
                {

                    if (fi.FullName == serializedFile.FullName)
                    {
                        throw new InvalidOperationException("There is a risk that a serialized file has overritten another serialized file of the same session." +
                            "This can happen because the svg files are stored in different folders as opposed to the serialized files." +
                            "SvgFile:" + svgFile.FullName +
                            "SerializedFile:" + serializedFile.FullName);
                    }
                }

                // Both lists grow together, so the count and the two size totals cover the same
                // files.
                m_serializedFiles.Add(serializedFile);
                m_svgFiles.Add(svgFile);
            }



            public HighResStopwatch SvgLoadingWatch
            {
                get
                {
                    return m_svgLoadingWatch;
                }
            }

            public HighResStopwatch SvgSerializationWatch
            {
                get
                {
                    return m_svgSerializationWatch;
                }
            }

            public HighResStopwatch SvgDeserializationWatch
            {
                get
                {
                    return m_svgDeserializationWatch;
                }
            }

            public VectorialImageSerializer Serializer
            {
                get
                {
                    return m_serializer;
                }
            }

            /// <summary>
            /// Sums FileInfo.Length, which is in bytes, over the given list.
            /// </summary>
            private static long GetTotalSize(System.Collections.ArrayList files)
            {
                long totalSize = 0;
                foreach (FileInfo fi in files)
                {
                    totalSize += fi.Length;
                }

                return totalSize;
            }

            public long SvgFilesSize
            {
                get
                {
                    return GetTotalSize(m_svgFiles);
                }
            }

            public long SerializedFilesSize
            {
                get
                {
                    return GetTotalSize(m_serializedFiles);
                }
            }

            public string DisplayInformation()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // The count comes from the svg list, which holds one entry per serialized file.
                sb.Append(string.Format("Number of serialized files: {0}", m_svgFiles.Count));
                sb.Append(Environment.NewLine);

                sb.Append(string.Format("Total size of svgs: {0}", SvgFilesSize));
                sb.Append(Environment.NewLine);

                sb.Append(string.Format("Total size of serialized files: {0}", SerializedFilesSize));
                sb.Append(Environment.NewLine);

                sb.Append(string.Format("Time to load svgs: {0}ms", SvgLoadingWatch.ElapsedMilliseconds()));
                sb.Append(Environment.NewLine);

                sb.Append(string.Format("Time to serialize svgs: {0}ms", SvgSerializationWatch.ElapsedMilliseconds()));
                sb.Append(Environment.NewLine);

                sb.Append(string.Format("Time to deserialize svgs: {0}ms", SvgDeserializationWatch.ElapsedMilliseconds()));
                sb.Append(Environment.NewLine);

                return sb.ToString();

            }
        }





        /// <summary>
        /// Depth-first walk: the .svg files of the current folder come first, then each subfolder
        /// in turn. Other file types are ignored.
        /// </summary>
        private void Serialize(SerializationSession session, DirectoryInfo rootDi)
        {
            foreach (FileInfo svg in rootDi.GetFiles("*.svg"))
            {
                Serialize(session, svg);
            }

            foreach (DirectoryInfo di in rootDi.GetDirectories())
            {
                Serialize(session, di);
            }

        }


        public void Serialize()
        {
            try
            {
                // A new session per call, so the timings and the duplicate check cover only this
                // run.
                SerializationSession result = new SerializationSession(new VectorialImageSerializer(m_formatting));

                Serialize(result, new DirectoryInfo(m_inputPath));

                Trace.WriteLine(result.DisplayInformation());
            }
            catch (Exception e)
            {

                // The failure is traced and then rethrown to the caller.
                Trace.WriteLine("Unhandled exception.");
                Trace.WriteLine(e.ToString());

                throw e;
            }
        }
    }
}
