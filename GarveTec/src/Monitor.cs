using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GarveTec
{
	public class Monitor
	{
		private static string FORCE_PORTRAIT_FILE = "garvetec_force_portrait.tmp";
		private static string FORCE_LANDSCAPE_FILE = "garvetec_force_landscape.tmp";
		
		public Monitor()
		{ }

		/// <summary>
		/// Controlla se le dimensioni della maschera delle viste coincidono con le dimensioni del monitor utente
		/// </summary>
		/// <returns>
		/// vero se le dimensioni della maschera delle viste coincidono con le dimensioni del monitor utente
		/// </returns>
		public static bool IsFullScreenMode(SizeF sizeForm)
		{
			// Compares exact float sizes to the primary screen only; a form on a secondary monitor
			// is never reported as full screen.
			if (Screen.PrimaryScreen.Bounds.Width == sizeForm.Width)
				if (Screen.PrimaryScreen.Bounds.Height == sizeForm.Height)
					return true;
			return false;
		}

		/// <summary>
		/// Ritorna le dimensioni del monitor
		/// </summary>
		/// <returns></returns>
		public static Size GetMonitorSize()
		{
			return new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
		}

		/// <summary>
		/// Ritorna true se lo schermo è in modalità portrait
		/// </summary>
		/// <returns></returns>
		public static bool IsScreenPortrait()
		{
			// A force-portrait marker file in the working directory wins only when no
			// force-landscape file is there; with both or neither, the real screen shape decides.
			if (File.Exists(Path.Combine(Environment.CurrentDirectory, FORCE_PORTRAIT_FILE)) && !File.Exists(Path.Combine(Environment.CurrentDirectory, FORCE_LANDSCAPE_FILE)))
				return true;
			// A square screen counts as landscape, since height must be strictly greater than
			// width.
			return Screen.PrimaryScreen.Bounds.Height > Screen.PrimaryScreen.Bounds.Width;
		}

		/// <summary>
		/// Ritorna true se lo schermo è in modalità landscape
		/// </summary>
		/// <returns></returns>
		public static bool IsScreenLandscape()
		{
			// Mirrors the portrait check, so with both marker files present both fall back to
			// comparing screen bounds.
			if (File.Exists(Path.Combine(Environment.CurrentDirectory, FORCE_LANDSCAPE_FILE)) && !File.Exists(Path.Combine(Environment.CurrentDirectory, FORCE_PORTRAIT_FILE)))
				return true;
			return !IsScreenPortrait();
		}
	}
}
