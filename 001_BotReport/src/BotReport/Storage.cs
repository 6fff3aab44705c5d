using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BotReport
{
	public static class Storage
	{
		/// <summary>
		/// These are used only to bring an already running instance to the front.
		/// </summary>
		[DllImport("User32", EntryPoint = "SetForegroundWindow")]
		private static extern int SetForegroundWindow(IntPtr hwnd);

		[DllImport("User32.DLL", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
		private const int SW_RESTORE = 9;

		public static System.Guid AppGuid
		{
			get
			{
				// Throws if the entry assembly has no Guid attribute, and every folder path below
				// depends on it.
				return new System.Guid(
					(Assembly.GetEntryAssembly().GetCustomAttributes( typeof( GuidAttribute ), true ) [0] as GuidAttribute).Value
				);
			}
		}

		public static System.Guid AssemblyGuid
		{
			get
			{
				return new System.Guid(
					(Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( GuidAttribute ), true ) [0] as GuidAttribute).Value
				);
			}
		}

		public static string UserDataFolder
		{
			get
			{
				System.Guid guid = AppGuid;
				string CSIDL_LOCAL_APPDATA = Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData );
				// The "B" format gives the braced form, so each app gets its own folder named
				// after its uppercase Guid.
				return CheckDir( string.Format( @"{0}\{1}\", CSIDL_LOCAL_APPDATA, guid.ToString( "B" ).ToUpper() ) );
			}
		}

		public static string UserRoamingDataFolder
		{
			get
			{
				System.Guid guid = AppGuid;
				string CSIDL_APPDATA = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
				return CheckDir( string.Format( @"{0}\{1}\", CSIDL_APPDATA, guid.ToString( "B" ).ToUpper() ) );
			}
		}

		public static string AllUsersDataFolder
		{
			get
			{
				System.Guid guid = AppGuid;
				string CSIDL_COMMON_APPDATA = Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData );
				return CheckDir( string.Format( @"{0}\{1}\", CSIDL_COMMON_APPDATA, guid.ToString( "B" ).ToUpper() ) );
			}
		}

		public static string LocationsStorageFile { get; private set; }

		static Storage()
		{
			// Set once per process; reading UserDataFolder also creates that folder if it is
			// missing.
			LocationsStorageFile = UserDataFolder + "control.storage.locations";
		}

		/// <summary>
		/// Save the current location of the form.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="instance">Optional: Specific instance id when a different one for multiple instances.</param>
		public static void SaveLocation(this Control control, string instance = null)
		{
			string controlName = control.GetType().Name;

			//	always create a default data file if one doesn't exist
			if (!File.Exists( LocationsStorageFile ))
				CreateBlankLocationFile();

			//	If control is a Form and...
			if (!(control is Form frm) || (frm.Visible && frm.WindowState == FormWindowState.Normal))   //	Hide and Minimize/Maximize have side effects (don't store those locations)
			{
				//	Save current location to the storage file
				DataTable dt = ReadXML( LocationsStorageFile );

				//	if control name and instance name doesn't exist, then insert using instance name
				if (dt.Columns.Count >= 6)   //	Verify a structure before accessing
				{
					//	Insert new row into the location storage file
					bool isInstanceSpecified = string.IsNullOrWhiteSpace( instance ) == false;
					DataRow locationToStore = dt.NewRow();
					locationToStore ["ControlName"] = controlName;
					locationToStore ["Instance"] = instance ?? "";

					//	if need to remove this control name and instance first, then do so
					foreach (DataRow dr in dt.Rows)
						if (dr ["ControlName"] as string == controlName)
							if (!isInstanceSpecified || dr ["Instance"] as string == instance)
							{
								dt.Rows.Remove( dr );
								break;
							}

					locationToStore ["LocationX"] = control.Location.X;
					locationToStore ["LocationY"] = control.Location.Y;
					locationToStore ["SizeW"] = control.Size.Width;
					locationToStore ["SizeH"] = control.Size.Height;

					dt.Rows.Add( locationToStore );

					WriteXML( dt, LocationsStorageFile );
				}
			}
		}

		/// <summary>
		/// Load the stored location of the control (if it can be found).
		/// </summary>
		/// <param name="control">Control to be load.</param>
		/// <param name="instance">When multiple instances of a specific control, then specify the instance to load.</param>
		public static void LoadLocation(this Control control, string instance = null)
		{
			string controlName = control.GetType().Name;

			//	always create a default data file if one doesn't exist
			if (!File.Exists( LocationsStorageFile ))
				CreateBlankLocationFile();

			DataTable dt = ReadXML( LocationsStorageFile );

			//	This also verifies the proper table structure is in place.
			if (dt.Columns.Count >= 6)
			{
				//	locate control name and instance name, if not found then skip
				bool isInstanceSpecified = string.IsNullOrWhiteSpace( instance ) == false;
				// This row is only a holder; it is never added to the table, and it is replaced
				// when a match is found.
				DataRow locationToStore = dt.NewRow();
				locationToStore ["ControlName"] = controlName;
				locationToStore ["Instance"] = instance ?? "";
				locationToStore ["LocationX"] = control.Location.X;
				locationToStore ["LocationY"] = control.Location.Y;
				locationToStore ["SizeW"] = control.Size.Width;
				locationToStore ["SizeH"] = control.Size.Height;

				foreach (DataRow dr in dt.Rows)
					if (dr ["ControlName"] as string == controlName)
						if (!isInstanceSpecified || dr ["Instance"] as string == instance)
						{
							locationToStore = dr;
							// Values read back from XML may come as strings, so each one is
							// parsed; if any fails, the stored bounds are ignored and the control
							// keeps its current ones.
							if (!int.TryParse( locationToStore ["LocationX"].ToString(), out int X )
							|| !int.TryParse( locationToStore ["LocationY"].ToString(), out int Y )
							|| !int.TryParse( locationToStore ["SizeW"].ToString(), out int W )
							|| !int.TryParse( locationToStore ["SizeH"].ToString(), out int H ))
								break;
							control.Location = new Point( X, Y );
							control.Size = new Size( W, H );
							break;
						}
			}
		}

		/// <summary>
		/// If another instance is detected, shows it in the foreground and ends this process.
		/// </summary>
		/// <param name="thisProcess"></param>
		public static void SingleInstance(this Process thisProcess)
		{
			// Instances are matched by process name only, so any program with the same executable
			// name counts as another instance.
			Process[] processes = Process.GetProcessesByName( thisProcess.ProcessName );
			foreach (Process eachProcess in processes)
			{
				if (eachProcess.Id != thisProcess.Id)
				{
					ShowWindow( eachProcess.MainWindowHandle, SW_RESTORE );
					SetForegroundWindow( eachProcess.MainWindowHandle );
					// Ends this process, so nothing after the first other instance found is
					// reached.
					thisProcess.Kill();
				}
			}
		}

		#region Private Implementation

		/// <summary>
		/// Ensure the full directory path exists, create it if not yet created.
		/// </summary>
		/// <param name="dir"></param>
		/// <returns></returns>
		private static string CheckDir(string dir)
		{
			if (!Directory.Exists( dir ))
				Directory.CreateDirectory( dir );

			return dir;
		}

		private static DataTable ReadXML(string file)
		{
			using (DataSet ds = new DataSet())
			{
				ds.ReadXml( file );
				DataTable dt;
				if (ds.Tables.Count > 0)
				{
					dt = ds.Tables [0];
					// The table is taken out of the DataSet so that it outlives the disposed set
					// and can be added to a new one in WriteXML.
					ds.Tables.Remove( dt );
				}
				else
				{
					dt = new DataTable( "Empty" );
				}
				return dt;
			}
		}

		private static void WriteXML(DataTable dt, string file)
		{
			using (DataSet ds = new DataSet())
			{
				ds.Tables.Add( dt );
				ds.WriteXml( file );
				// The table is removed before the set is disposed so it can be read and saved
				// again.
				ds.Tables.Remove( dt );
			}
		}

		private static void CreateBlankLocationFile()
		{
			//	location columns: ControlName, Instance, LocationX, LocationY, SizeW, SizeH.
			var dt = new DataTable( "Locations" )
			{
				Columns = { { "ControlName", typeof(string) }, { "Instance", typeof(string) }, { "LocationX", typeof(int) }, { "LocationY", typeof(int) }, { "SizeW", typeof(int) }, { "SizeH", typeof(int) } }
			};
			// The sample row uses a name that no control type has, so it never matches a lookup
			// and the file always has a row to read the column layout from.
			var sampleRow = dt.NewRow();
			sampleRow ["ControlName"] = "%%SAMPLE%%";
			sampleRow ["Instance"] = "%%INSTANCE%%";
			sampleRow ["LocationX"] = 0;
			sampleRow ["LocationY"] = 0;
			sampleRow ["SizeW"] = 200;
			sampleRow ["SizeH"] = 200;
			dt.Rows.Add( sampleRow );
			
			WriteXML( dt, LocationsStorageFile );
		}

		#endregion
	}
}
