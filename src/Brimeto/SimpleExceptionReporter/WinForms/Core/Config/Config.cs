/*
 * Holds everything one exception report needs: the exceptions, the application's name and version,
 * details about the user and machine, the user's input, file attachments, an optional screenshot,
 * and nested SMTP, company and GUI settings. FileAttachment describes an attachment either by a
 * path on disk or by a stream the caller supplies, and its Stream() method returns whichever
 * source applies. The constructor records the time, user name, machine name and culture, so these
 * values come from the moment the report object is built and not from when it is sent. All
 * exceptions live in one private list: MainException is its first entry, and SetExceptions
 * replaces the whole list. Config owns the screenshot bitmap and releases it on Dispose.
 */
using System;
using System.Collections.Generic;
namespace Brimeto.SimpleExceptionReporter.WinForms.Core.Config
{
    public class FileAttachment
    {
        public string reason { get; set; }
        public string filename { get; set; }

        private string _path;
        public string path {
            get
            {
                if (isStream)
                    return "stream://" + filename;
                else
                    return _path; 
            }
        }

        private System.IO.Stream _stream;
        private bool isStream;

        // Try to find the file on drive
        public FileAttachment(string reason, string path) {
            // Only the last path segment is kept as the name, so logs\app.log becomes app.log. The
            // file is neither opened nor checked here.
            this.filename = System.IO.Path.GetFileName(path);
            this._path = path;
            this.reason = reason;
            this.isStream = false;
        }

        // provide file contents in stream
        public FileAttachment(string reason, string filename, System.IO.Stream stream)
        {
            this.filename = filename;
            this._stream = stream;
            this.reason = reason;
            this.isStream = true;
        }

        /// <summary>
        /// A stream attachment returns the same stream object on every call. A path attachment
        /// opens a new read-only FileStream on every call, and the caller must dispose it.
        /// ReadWrite sharing lets a file that is still open for writing be read. Opening throws if
        /// the file is missing.
        /// </summary>
        public System.IO.Stream Stream() {
            if (isStream)
                return _stream;
            else
                return new System.IO.FileStream(_path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
        }

    }
	public class Config: IDisposable {
		
		public SMTP SMTP = new SMTP();
		public Company Company = new Company();
		public GUI GUI = new GUI();

		/// <summary>
		/// Key/value pairs that the POST sender adds as extra form fields, with the key as the
		/// field name.
		/// </summary>
		public IDictionary<string, string> SendArgs = new Dictionary<string, string>();

		private string _AppName;
		private string _AppVersion;

        /// <summary>
        /// Set by the POST sender when a send fails. The formatter prints it as the first section
        /// of the report.
        /// </summary>
        public Exception SenderException { get; set; } = null;
        public Boolean AnonymousReport { get; set; } = false;

        private readonly List<Exception> _exceptions = new List<Exception>();

		private bool _disposed;

		public Config(System.Reflection.Assembly assembly) {
			AppAssembly = assembly;
			SetDefaultValues();
		}

        public string POSTAddress { get; set; }
		
		private void SetDefaultValues() {
			FilesToAttach = new List<FileAttachment>();
			ExceptionDate = DateTime.UtcNow;
			UserName = Environment.UserName;
			MachineName = Environment.MachineName;
			Culture = System.Globalization.CultureInfo.CurrentCulture;
			// RegionInfo is taken from the culture's display name, not from a region lookup.
			RegionInfo = Culture.DisplayName;
			
		}

		/// <summary>
		/// Returns null while the list is empty. Setting this property clears every held exception
		/// and stores only the new value; a null value is also stored as an entry.
		/// </summary>
		public Exception MainException {
			get { 
				return _exceptions.Count > 0 ? _exceptions[0] : null; 
			}
			set {
				_exceptions.Clear();
				_exceptions.Add(value);
			}
		}

		/// <summary>
		/// A read-only wrapper over the live list, so later calls to SetExceptions or MainException
		/// show through it.
		/// </summary>
		public IList<Exception> Exceptions { 
			get { return _exceptions.AsReadOnly(); }
		}

		public void SetExceptions(IEnumerable<Exception> exceptions) {
			_exceptions.Clear();
			_exceptions.AddRange(exceptions);
		}
		
		public System.Reflection.Assembly AppAssembly { get; set; }

		/// <summary>
		/// A non-empty explicit value takes precedence. Otherwise the name is read from
		/// AppAssembly, which must then be non-null.
		/// </summary>
		public String AppName {
			get {
				if (!String.IsNullOrEmpty(_AppName))
					return _AppName;
				return AppAssembly.GetName().Name;
			}
			set { _AppName = value; }
		}

		/// <summary>
		/// A non-empty explicit value takes precedence. Otherwise the version comes from
		/// AppAssembly's assembly name.
		/// </summary>
		public String AppVersion {
			get {
				if (!String.IsNullOrEmpty(_AppVersion))
					return _AppVersion;
				return AppAssembly.GetName().Version.ToString();
			}
			set {
				_AppVersion = value;
			}
		}

		public String RegionInfo { get; set; }
		public System.Globalization.CultureInfo Culture { get; set; }
		public String MachineName { get; set; }
		public String UserName { get; set; }
		public DateTime ExceptionDate { get; set; }
		public String UserExplanation { get; set; }
		public String UserEmail { get; set; }
		public IList<FileAttachment> FilesToAttach { get; set; }

		/// <summary>
		/// Joins the bounds of every screen into one rectangle, so a multi-monitor desktop is
		/// captured as one image. X and Y are negative when a monitor sits left of or above the
		/// primary one, and copying from that origin to 0,0 lines the image up.
		/// </summary>
		public void TakeScreenshot() {
			var bounds = System.Drawing.Rectangle.Empty;
			foreach (var screen in System.Windows.Forms.Screen.AllScreens) {
				bounds = System.Drawing.Rectangle.Union(bounds, screen.Bounds);
			}
			var screenshot = new System.Drawing.Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
			using (var g = System.Drawing.Graphics.FromImage(screenshot)) {
				g.CopyFromScreen(bounds.X, bounds.Y, 0, 0, bounds.Size, System.Drawing.CopyPixelOperation.SourceCopy);
			}
			ScreenshotImage = screenshot;
		}

		public System.Drawing.Bitmap ScreenshotImage { get; set; }
		public Boolean ScreenshotAvailable { get { return ScreenshotImage != null; } }
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);           
		}

		/// <summary>
		/// The bitmap is released only when this is called through Dispose. On the finalizer path
		/// the bitmap is skipped, because other managed objects may already have been finalized.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					if (ScreenshotImage != null)
						ScreenshotImage.Dispose();
				}

				_disposed = true;
			}
		}

		~Config() {
			Dispose(false);
		}
	}
}
