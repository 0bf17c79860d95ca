/*
 * Plain settings holders nested in Config: SMTP server credentials and addresses, the company
 * contact details, and GUI options. Each constructor fills in defaults, so a new instance works
 * without further setup, and callers then override individual properties. GUI.GetString looks text
 * up first in an optional custom resource manager and then in the built-in message resources.
 */
namespace Brimeto.SimpleExceptionReporter.WinForms.Core.Config {
	public class SMTP {
		
		public string Username { get; set; }
		public string Password { get; set; }
		public string FromAddress { get; set; }
		public string Server { get; set; }
		public string ToAddress { get; set; }
		
		public SMTP() {
			setDefaults();
		}
		
		private void setDefaults() {
			// Only the recipient has a default. The server, credentials and sender address stay
			// null until they are set.
			ToAddress = "report-daemon@example.com";
		}
	}

	public class Company {
		public string ContactEmail { get; set; }
		public string WebUrl { get; set; }
		public string Phone { get; set; }
		public string Fax { get; set; }
		public string Name { get; set; }
		
		public Company() {
			setDefaults();
		}
		
		private void setDefaults() {
			ContactEmail = "acme@example.com";
			WebUrl = "http://example.com";
			Phone = "";
			Fax = "";
			Name = "Acme, Inc.";
		}
	}

	public class GUI {
		
        public System.Resources.ResourceManager CustomResourceManager = null;

		public string GetString(string key)
        {
			return GetString(key,System.Globalization.CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// If the custom manager throws, it is ignored and the built-in resources are tried. If it
		/// returns null for a missing key, that null is returned, because only an exception moves
		/// on to the built-in lookup. If the built-in lookup also throws, the fixed text ??? is
		/// returned.
		/// </summary>
		public string GetString(string key, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (CustomResourceManager != null)
                    return CustomResourceManager.GetString(key, culture);
            }
            catch {}

            try
            {
                return Resources.Messages.ResourceManager.GetString(key, culture);
            }
            catch
            {
                return "???";
            }
		}

        public System.Drawing.Color BackgroundColor { get; set; }
        public System.Drawing.Font UserExplanationFont { get; set; }
        public bool TopMost { get; set; }

		public bool requireUserEmail = false;

        /// <summary>
        /// Show contact tab on window
        /// </summary>
        public bool showContactTab = true;
        /// <summary>
        /// Show tab with debug data
        /// </summary>
        public bool showDebugTab = false;
        /// <summary>
        /// Show attachments tab
        /// </summary>
        public bool showAttachmentsTab = true;

    }
}
