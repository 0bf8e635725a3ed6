/*
 * Shows a dialog for choosing, editing and saving audio output profiles stored as a DataTable in
 * settings\profile_settings.xml under Module.AppDataDirectory. ReadProfileSettings loads the file,
 * first writing six default profiles if it is missing. It turns row 0 into a
 * FormatSettingSameProfile and each later row into a FormatSetting, and fills cmbProfile in that
 * same order, so combo index, table row and list position agree. Choosing an entry shows its
 * object in the property grid. Save validates it, rebuilds the row, rewrites the file and reloads.
 * OK publishes the grid object, and Cancel restores the snapshot taken by the last
 * ReadProfileSettings.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using SimpleMP3Cutter.Properties;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;
using System.Management;
using System.Reflection;
using NAudio.Wave;
namespace SimpleMP3Cutter
{
	/// <summary>
	/// Description of frmProfile.
	/// </summary>
	public class frmProfile : CustomForm
	{
		/// <summary>
		/// Lazily creates one shared form on first read. The setter replaces the cached instance;
		/// storing null makes the next read build a fresh form.
		/// </summary>
		public static frmProfile Instance
		{
			get{
				if (_Instance == null)
				{
					_Instance = new frmProfile();
					
				}
				return _Instance;
			}
			set{
				_Instance = value;
			}
		}
		
		private static frmProfile _Instance;

		/// <summary>
		/// Profile chosen when the dialog was confirmed. It is null when the first entry ("Same as
		/// Input") was chosen, and btnSaveSettimgs also sets it when a non-first profile is saved.
		/// </summary>
		public FormatSetting SelectedFormatSetting = null;
		/// <summary>
		/// Metadata-only settings built from table row 0 by ReadProfileSettings and shown in the
		/// grid for combo index 0.
		/// </summary>
		public FormatSettingSameProfile SameProfileFormatSettings = null;
		
		/// <summary>
		/// Index into cmbProfile, dtprofile and lstFormatSettings. The value -1 marks a profile
		/// started with New that has not been saved yet, which makes Save append a row instead of
		/// replacing one.
		/// </summary>
		public int SelectedProfileIndex = 0;	
		public frmProfile()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			
			// The first entry is translated and preselected as the default; the remaining format
			// names are fixed text.
			cmbFormat.Items.Add(TranslateHelper.Translate("Same as Input (Default)"));
			cmbFormat.Items.Add("MP3 - MPEG Layer 3 Audio");
			cmbFormat.Items.Add("FLAC - Free Lossless Audio Codec");
			cmbFormat.Items.Add("WMA - Windows Media Audio");
			cmbFormat.Items.Add("AAC - Advanced Audio Coding");
			cmbFormat.Items.Add("M4A - MPEG4 Audio");
			cmbFormat.Items.Add("OGG - Ogg Vorbis Audio");
			cmbFormat.Items.Add("AIFF - Audio Interchange File Format");
			cmbFormat.Items.Add("WAV - Waveform Audio");
			cmbFormat.Items.Add("AC3 - Dolby Digital AC-3");
			cmbFormat.Items.Add("MP2 - MPEG Layer 2 Audio");
			cmbFormat.Items.Add("AU - SUN AU Format");
			cmbFormat.Items.Add("AMR - Adaptive Multi-Rate Audio Codec");
			cmbFormat.SelectedIndex = 0;
			
		}
		
		public string ProfileName = "";
		
		/// <summary>
		/// Rows are kept in combo order. Row 0 is the "Same as Input" entry, and only its metadata
		/// columns are read back.
		/// </summary>
		public System.Data.DataTable dtprofile = new System.Data.DataTable("profile_settings");
		
		
		/// <summary>
		/// Parallel to lstFormatSettingsName. Position 0 holds a null placeholder so that list
		/// indexes match combo indexes; the object for index 0 lives in SameProfileFormatSettings
		/// instead.
		/// </summary>
		private List<FormatSetting> lstFormatSettings = new List<FormatSetting>();
		private List<string>  lstFormatSettingsName = new List<string>();
		
		private void FillFormatSettings()
		{
			
		}
		void frmProfile_Load(object sender, EventArgs e)
		{
			
		}
		
		void frmProfile_MouseLeave(object sender, EventArgs e)
		{
			
		}
		/// <summary>
		/// Puts back the references snapshotted at the end of the last ReadProfileSettings, undoing
		/// choices made by OK or Save since then. Only the references are restored; property values
		/// edited in the grid stay on the objects themselves.
		/// </summary>
		void btnCancel_Click(object sender, EventArgs e)
		{
			SelectedFormatSetting = OldSelectedFormatSetting;
			SameProfileFormatSettings = OldSameProfileFormatSettings;
			SelectedProfileIndex = OldSelectedProfileIndex;
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
		
	
		/// <summary>
		/// Starts a new profile using the currently shown FormatSetting as a template. If the first
		/// entry or nothing is selected, row 1 is selected instead, because the first entry's
		/// object has no bitrate or rate fields.
		/// </summary>
		void btnProfileNew_Click(object sender, EventArgs e)
		{
			
			if(cmbProfile.SelectedIndex < 1)
			{
				cmbProfile.SelectedIndex = 1;
				// Called directly so the grid is loaded from the newly selected list entry even if
				// the change event did not run.
				cmbProfile_SelectedIndexChanged(null, null);
			}
			
			// Clears the editable text so the user can type the new profile's name before saving.
			cmbProfile.Text = "";
			cmbProfile.Focus();
			// Set last so it overrides whatever SelectedIndexChanged stored during the steps
			// above.
			SelectedProfileIndex = -1;
		}
		
		void btnSaveSettimgs_Click(object sender, EventArgs e)
		{
			
			// Captured before anything else, because the later combo changes fire
			// SelectedIndexChanged and overwrite SelectedProfileIndex.
			bool newProfile = SelectedProfileIndex == -1;
			int profileIndex = SelectedProfileIndex;
			
			// A blank or whitespace-only name stops the save before any row is built or file
			// written.
			if(cmbProfile.Text.Trim() == string.Empty)
			{
				Module.ShowMessage("Please a Profile Name !");
				return;
			}
			
			ProfileName = cmbProfile.Text.Trim();
			
		   System.Data.DataRow dr  = null;
			dr = dtprofile.NewRow();
			
			// For the first entry the grid holds a FormatSettingSameProfile. Only its metadata
			// columns are filled; the other columns of the replacement row stay unset, and
			// ReadProfileSettings reads only these columns from row 0.
			if(cmbProfile.SelectedIndex == 0)
			{
				FormatSettingSameProfile fs  = (FormatSettingSameProfile)this.pgProfile.SelectedObject;

				dr["KeepTheSameMetadata"] = fs.KeepTheSameMetadata;
				dr["id3v2"] = fs.ID3v2;
				
				
				dr["Title"] = fs.Title;
				dr["Timestamp"] = fs.Timestamp;
				dr["Author"] = fs.Author;
				dr["Copyright"] = fs.Copyright;
				dr["Comment"] = fs.Comment;
				dr["Album"] = fs.Album;
				dr["Track"] = fs.Track;
				dr["Date"] = fs.Date;
				
				dr["WriteID3v2_3Tags"] = fs.WriteID3v2_3Tags;
				dr["KeepAlbumArt"] = fs.KeepAlbumArt;

			}
			else
			{
				SelectedFormatSetting = (FormatSetting)this.pgProfile.SelectedObject;
				
				// Each check only tests parsing and discards the number; any failure returns
				// before the table or file changes. "k" becomes "000", so "128k" parses as 128000
				// and "44100" passes as is. "128 kbps" becomes "128 000bps" and is rejected, and a
				// null value fails on ToLower and is caught the same way.
				try
				{
					int.Parse(SelectedFormatSetting.BitRate.ToLower().Replace("k", "000"));
				}
				catch
				{
					Module.ShowMessage("Please enter a valid Bitrate !");
					return;
				}
				try
				{
					int.Parse(SelectedFormatSetting.SamplingRate.ToLower().Replace("k", "000"));
				}
				catch
				{
					Module.ShowMessage("Please enter a valid Sampling Rate !");
					return;
				}
				try
				{
					// A trailing "%" is dropped, so "100%" is checked as 100.
					int.Parse(SelectedFormatSetting.VolumeControl.ToLower().Replace("%", ""));
				}
				catch
				{
					Module.ShowMessage("Please enter a valid value for Volume Control !");
					return;
				}
				
				dr["ProfileName"] = cmbProfile.Text.Trim();
				dr["Bitrate"] = SelectedFormatSetting.BitRate;
				dr["SamplingRate"] = SelectedFormatSetting.SamplingRate;
				dr["AudioChannels"] = SelectedFormatSetting.AudioChannels;
				dr["VolumeControl"] = SelectedFormatSetting.VolumeControl;
				dr["KeepTheSameMetadata"] = SelectedFormatSetting.KeepTheSameMetadata;
				dr["id3v2"] = SelectedFormatSetting.ID3v2;
				
				dr["WriteID3v2_3Tags"] = SelectedFormatSetting.WriteID3v2_3Tags;
				dr["KeepAlbumArt"] = SelectedFormatSetting.KeepAlbumArt;
				
				dr["encodemode"] = SelectedFormatSetting.EncodeMode;
				dr["vbrquality"] = SelectedFormatSetting.VBRQuality;
				
				
				dr["Title"] = SelectedFormatSetting.Title;
				dr["Timestamp"] = SelectedFormatSetting.Timestamp;
				dr["Author"] = SelectedFormatSetting.Author;
				dr["Copyright"] = SelectedFormatSetting.Copyright;
				dr["Comment"] = SelectedFormatSetting.Comment;
				dr["Album"] = SelectedFormatSetting.Album;
				dr["Track"] = SelectedFormatSetting.Track;
				dr["Date"] = SelectedFormatSetting.Date;
				
			}
			// An edited profile is removed and reinserted at the same position rather than
			// appended, so row order, and with it the combo-index mapping, stays unchanged.
			if(newProfile)
			{
				dtprofile.Rows.Add(dr);
			}
			else
			{
				dtprofile.Rows.RemoveAt(SelectedProfileIndex);
				dtprofile.Rows.InsertAt(dr, SelectedProfileIndex);
			}
			
			// The old file is deleted with any failure ignored, such as the file not existing. The
			// folders are then created if needed and the whole table is written with its schema
			// inline.
			try{File.Delete(Module.AppDataDirectory + "\\settings\\profile_settings.xml");}catch{}
			if (!Directory.Exists(Module.AppDataDirectory))
				Directory.CreateDirectory(Module.AppDataDirectory);
			if (!Directory.Exists(Module.AppDataDirectory + "settings\\"))
				Directory.CreateDirectory(Module.AppDataDirectory + "settings\\");
			
			dtprofile.WriteXml(Module.AppDataDirectory + "\\settings\\profile_settings.xml" , System.Data.XmlWriteMode.WriteSchema);
			// Rebuilds dtprofile, both lists and the combo from the file just written. This
			// replaces the objects the grid showed and resets the selection to index 0.
			ReadProfileSettings();
			
			
			// Restores the selection the reload reset: the appended last row for a new profile,
			// otherwise the index captured before saving.
			if(newProfile)
			{
				SelectedProfileIndex = dtprofile.Rows.Count - 1;
				cmbProfile.SelectedIndex = dtprofile.Rows.Count - 1;
			}
			else
			{
				cmbProfile.SelectedIndex = profileIndex;
			}
			
			// Called explicitly because choosing the index the combo already has raises no change
			// event. This way the grid always shows the freshly loaded object.
			cmbProfile_SelectedIndexChanged(null, null);
			
		}
		/// <summary>
		/// Creates the profile file from scratch with 20 untyped (string) columns and six rows: the
		/// "Same as Input" entry, which must stay at row 0, followed by five presets from
		/// 320k/48000 down to 32k/11025. Values use the same text forms the Save checks accept,
		/// such as "128k" and "100%".
		/// </summary>
		private void WriteDefaultProfileSettings()
		{
			System.Data.DataTable dt  =new DataTable("profile_settings");
			
			dt.Columns.Add("ProfileName");
			dt.Columns.Add("Bitrate");
			dt.Columns.Add("SamplingRate");
			dt.Columns.Add("AudioChannels");
			dt.Columns.Add("VolumeControl");
			dt.Columns.Add("Image");
			dt.Columns.Add("KeepTheSameMetadata");
			dt.Columns.Add("WriteID3v2_3Tags");
			dt.Columns.Add("KeepAlbumArt");
			dt.Columns.Add("Title");
			dt.Columns.Add("Timestamp");
			dt.Columns.Add("Author");
			dt.Columns.Add("Copyright");
			dt.Columns.Add("Comment");
			dt.Columns.Add("Album");
			dt.Columns.Add("Track");
			dt.Columns.Add("Date");
			dt.Columns.Add("ID3v2");
			dt.Columns.Add("EncodeMode");
			dt.Columns.Add("VBRQuality");
			
			System.Data.DataRow dr = dt.NewRow();
			
			dr["ProfileName"] = "Same as Input (Default)";
			dr["Bitrate"] = "128k";
			dr["SamplingRate"] = "44100";
			dr["AudioChannels"] = "Stereo - 2 Audio Channels";
			dr["VolumeControl"] = "100%";
			dr["Image"] = "bullet_ball_glass_blue.png";
			dr["KeepTheSameMetadata"] = "Yes";
			dr["id3v2"] = "Yes";
			dr["WriteID3v2_3Tags"] = "Yes";
			dr["KeepAlbumArt"] = "Yes";
			dr["encodemode"] = "CBR";
			dr["vbrquality"] = "6";
			
			dr["Title"] = "";
			dr["Timestamp"] = "";
			dr["Author"] = "";
			dr["Copyright"] = "";
			dr["Comment"] = "";
			dr["Album"] = "";
			dr["Track"] = "";
			
			
			dt.Rows.Add(dr);
			
			//**************
			dr = dt.NewRow();
			
			dr["ProfileName"] = "Highest Quality";
			dr["Bitrate"] = "320k";
			dr["SamplingRate"] = "48000";
			dr["AudioChannels"] = "Stereo - 2 Audio Channels";
			dr["VolumeControl"] = "100%";
			dr["Image"] = "bullet_ball_glass_yellow.png";
			dr["KeepTheSameMetadata"] = "Yes";
			dr["id3v2"] = "Yes";
			dr["encodemode"] = "CBR";
			dr["vbrquality"] = "6";
			
			dr["WriteID3v2_3Tags"] = "Yes";
			dr["KeepAlbumArt"] = "Yes";
			
			dr["Title"] = "";
			dr["Timestamp"] = "";
			dr["Author"] = "";
			dr["Copyright"] = "";
			dr["Comment"] = "";
			dr["Album"] = "";
			dr["Track"] = "";
			dr["Date"] = "";
			
			dt.Rows.Add(dr);
			//**************
			dr = dt.NewRow();
			
			dr["ProfileName"] = "Very High Quality";
			dr["Bitrate"] = "256k";
			dr["SamplingRate"] = "48000";
			dr["AudioChannels"] = "Stereo - 2 Audio Channels";
			dr["VolumeControl"] = "100%";
			dr["Image"] = "bullet_ball_glass_yellow.png";
			dr["KeepTheSameMetadata"] = "Yes";
			dr["id3v2"] = "Yes";
			dr["encodemode"] = "CBR";
			dr["vbrquality"] = "6";
			
			dr["WriteID3v2_3Tags"] = "Yes";
			dr["KeepAlbumArt"] = "Yes";
			
			dr["Title"] = "";
			dr["Timestamp"] = "";
			dr["Author"] = "";
			dr["Copyright"] = "";
			dr["Comment"] = "";
			dr["Album"] = "";
			dr["Track"] = "";
			dr["Date"] = "";
			dt.Rows.Add(dr);
			//**************
			dr = dt.NewRow();
			dr["ProfileName"] = "High Quality";
			dr["Bitrate"] = "128k";
			dr["SamplingRate"] = "44100";
			dr["AudioChannels"] = "Stereo - 2 Audio Channels";
			dr["VolumeControl"] = "100%";
			dr["Image"] = "bullet_ball_glass_blue.png";
			dr["KeepTheSameMetadata"] = "Yes";
			dr["id3v2"] = "Yes";
			dr["encodemode"] = "CBR";
			dr["vbrquality"] = "6";
			
			dr["WriteID3v2_3Tags"] = "Yes";
			dr["KeepAlbumArt"] = "Yes";
			
			dr["Title"] = "";
			dr["Timestamp"] = "";
			dr["Author"] = "";
			dr["Copyright"] = "";
			dr["Comment"] = "";
			dr["Album"] = "";
			dr["Track"] = "";
			dr["Date"] = "";
			dt.Rows.Add(dr);
			//**************
			dr = dt.NewRow();
			dr["ProfileName"] = "Medium Quality";
			dr["Bitrate"] = "64k";
			dr["SamplingRate"] = "22050";
			dr["AudioChannels"] = "Stereo - 2 Audio Channels";
			dr["VolumeControl"] = "100%";
			dr["Image"] = "bullet_ball_glass_green.png";
			dr["KeepTheSameMetadata"] = "Yes";
			dr["id3v2"] = "Yes";
			dr["encodemode"] = "CBR";
			dr["vbrquality"] = "6";
			dr["WriteID3v2_3Tags"] = "Yes";
			dr["KeepAlbumArt"] = "Yes";
			
			dr["Title"] = "";
			dr["Timestamp"] = "";
			dr["Author"] = "";
			dr["Copyright"] = "";
			dr["Comment"] = "";
			dr["Album"] = "";
			dr["Track"] = "";
			dr["Date"] = "";
			dt.Rows.Add(dr);
			//**************
			dr = dt.NewRow();
			dr["ProfileName"] = "Low Quality";
			dr["Bitrate"] = "32k";
			dr["SamplingRate"] = "11025";
			dr["AudioChannels"] = "Stereo - 2 Audio Channels";
			dr["VolumeControl"] = "100%";
			dr["Image"] = "bullet_ball_glass_red.png";
			dr["KeepTheSameMetadata"] = "Yes";
			dr["id3v2"] = "Yes";
			dr["encodemode"] = "CBR";
			dr["vbrquality"] = "6";
			dr["WriteID3v2_3Tags"] = "Yes";
			dr["KeepAlbumArt"] = "Yes";
			
			dr["Title"] = "";
			dr["Timestamp"] = "";
			dr["Author"] = "";
			dr["Copyright"] = "";
			dr["Comment"] = "";
			dr["Album"] = "";
			dr["Track"] = "";
			dr["Date"] = "";
			dt.Rows.Add(dr);
			
			// The folders are created first, because WriteXml does not create missing directories.
			if (!Directory.Exists(Module.AppDataDirectory))
				Directory.CreateDirectory(Module.AppDataDirectory);
			if (!Directory.Exists(Module.AppDataDirectory + "settings\\"))
				Directory.CreateDirectory(Module.AppDataDirectory + "settings\\");
			
			dt.WriteXml(Module.AppDataDirectory + "settings\\profile_settings.xml", System.Data.XmlWriteMode.WriteSchema);
				
		}
		
		/// <summary>
		/// Reloads everything from the profile file and must run before the combo or grid are used.
		/// The table and both lists are cleared first, so repeated calls do not duplicate entries.
		/// </summary>
		public void ReadProfileSettings()
		{
			dtprofile.Rows.Clear();
			
			lstFormatSettings.Clear();
			lstFormatSettingsName.Clear();
			if (!File.Exists(Module.AppDataDirectory + "settings\\profile_settings.xml"))
			{
				WriteDefaultProfileSettings();
			}
			
			// Placeholder name and null for index 0, added before the rows are read so later rows
			// land at matching indexes.
			lstFormatSettingsName.Add(TranslateHelper.Translate("Same as Input (Default)"));
			lstFormatSettings.Add(null);
			dtprofile.ReadXml(Module.AppDataDirectory + "settings\\profile_settings.xml");
			
			// Row 0 is taken as the "Same as Input" entry, so the file must hold at least one row;
			// an empty table throws here.
			DataRow dr = dtprofile.Rows[0];
			
			FormatSettingSameProfile fs  =new FormatSettingSameProfile();
			fs.Title = dr["Title"].ToString();
			fs.Timestamp = dr["Timestamp"].ToString();
			fs.Author = dr["Author"].ToString();
			fs.Copyright = dr["Copyright"].ToString();
			fs.Comment = dr["Comment"].ToString();
			fs.Album = dr["Album"].ToString();
			fs.Track = dr["Track"].ToString();
			fs.Date = dr["Date"].ToString();
			
			fs.KeepTheSameMetadata = dr["KeepTheSameMetadata"].ToString();
			fs.WriteID3v2_3Tags = dr["WriteID3v2_3Tags"].ToString();
			fs.KeepAlbumArt = dr["KeepAlbumArt"].ToString();
			fs.ID3v2 = dr["ID3v2"].ToString();
			
			this.SameProfileFormatSettings = fs;
			
			// Starts at 1 because row 0 is handled above. Each row's name is added in the same
			// pass as its object, keeping the two lists parallel.
			for (int i = 1; i < dtprofile.Rows.Count; i++)
			{
				 dr = dtprofile.Rows[i];
				
				FormatSetting fsetting  =new FormatSetting();
				
				fsetting.AudioChannels = dr["AudioChannels"].ToString();
				fsetting.BitRate = dr["Bitrate"].ToString();
				lstFormatSettingsName.Add(dr["ProfileName"].ToString());
				fsetting.SamplingRate = dr["SamplingRate"].ToString();
				fsetting.VolumeControl = dr["VolumeControl"].ToString();
				
				fsetting.Title = dr["Title"].ToString();
				fsetting.Timestamp = dr["Timestamp"].ToString();
				fsetting.Author = dr["Author"].ToString();
				fsetting.Copyright = dr["Copyright"].ToString();
				fsetting.Comment = dr["Comment"].ToString();
				fsetting.Album = dr["Album"].ToString();
				fsetting.Track = dr["Track"].ToString();
				fsetting.Date = dr["Date"].ToString();
				
				fsetting.KeepTheSameMetadata = dr["KeepTheSameMetadata"].ToString();
				fsetting.EncodeMode = dr["EncodeMode"].ToString();
				fsetting.WriteID3v2_3Tags = dr["WriteID3v2_3Tags"].ToString();
				fsetting.KeepAlbumArt = dr["KeepAlbumArt"].ToString();
				fsetting.VBRQuality = dr["VBRQuality"].ToString();
				fsetting.ID3v2 = dr["ID3v2"].ToString();
				
				
				lstFormatSettings.Add(fsetting);
			}
			
			cmbProfile.Items.Clear();
			for (int i = 0; i < lstFormatSettingsName.Count; i++) 
			{
				cmbProfile.Items.Add(lstFormatSettingsName[i]);
			}
			
			
			// Selecting index 0 fires SelectedIndexChanged, which loads SameProfileFormatSettings
			// into the grid. This happens only when the file holds at least one preset besides row
			// 0.
			if(cmbProfile.Items.Count > 1)
			cmbProfile.SelectedIndex = 0;
			
			// Snapshot that btnCancel_Click restores. It is retaken on every reload, including the
			// one inside Save.
			OldSelectedFormatSetting = SelectedFormatSetting;
			OldSameProfileFormatSettings = SameProfileFormatSettings;
			OldSelectedProfileIndex = SelectedProfileIndex;
		}
		
		
		private FormatSetting OldSelectedFormatSetting = null;
		private FormatSettingSameProfile OldSameProfileFormatSettings = null;
		private int OldSelectedProfileIndex = -1;
		/// <summary>
		/// Keeps SelectedProfileIndex in step with the combo. Index 0 and "no selection" (-1) both
		/// show the metadata-only object; any other index reads lstFormatSettings, which was built
		/// in the same order as the combo items.
		/// </summary>
		void cmbProfile_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelectedProfileIndex = cmbProfile.SelectedIndex;
			if(cmbProfile.SelectedIndex == -1 || cmbProfile.SelectedIndex == 0)
			{
				this.pgProfile.SelectedObject = this.SameProfileFormatSettings;
			}
			else
			this.pgProfile.SelectedObject = lstFormatSettings[cmbProfile.SelectedIndex];
		}
		
		/// <summary>
		/// For the first entry, a null SelectedFormatSetting tells callers that the input format is
		/// kept, and the grid's metadata object is stored. Otherwise the edited FormatSetting is
		/// stored. Setting DialogResult closes the form when it is shown modally.
		/// </summary>
		void btnOK_Click(object sender, EventArgs e)
		{
			if(cmbProfile.SelectedIndex == 0)
			{
				this.SelectedFormatSetting = null;
				this.SameProfileFormatSettings = (FormatSettingSameProfile)this.pgProfile.SelectedObject;
			}
		else
			 this.SelectedFormatSetting = (FormatSetting)this.pgProfile.SelectedObject;
			
			this.SelectedProfileIndex = cmbProfile.SelectedIndex;;
			this.DialogResult = DialogResult.OK;
			
		}
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		
		#endregion
		
		#region  Designer generated code
		
		private System.ComponentModel.IContainer components;
		
		public System.Windows.Forms.CheckBox chkNormalizeAudio;
		public System.Windows.Forms.ComboBox cmbProfile;
		public OwnerDrawnComboBox cmbFormat;
		
		private System.Windows.Forms.PropertyGrid pgProfile;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnProfileNew;
		private System.Windows.Forms.Button btnSaveSettimgs;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnOK;

		
		/// <summary>
		/// Designer-built layout. The property grid is sorted by category with its toolbar hidden,
		/// and the buttons and combo are wired to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfile));
			this.pgProfile = new System.Windows.Forms.PropertyGrid();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnProfileNew = new System.Windows.Forms.Button();
			this.btnSaveSettimgs = new System.Windows.Forms.Button();
			this.cmbProfile = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbFormat = new OwnerDrawnComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.chkNormalizeAudio = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// pgProfile
			// 
			this.pgProfile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			resources.ApplyResources(this.pgProfile, "pgProfile");
			this.pgProfile.LineColor = System.Drawing.Color.WhiteSmoke;
			this.pgProfile.Name = "pgProfile";
			this.pgProfile.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.pgProfile.ToolbarVisible = false;
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Image = global::SimpleMP3Cutter.Properties.Resources.exit;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnProfileNew
			// 
			resources.ApplyResources(this.btnProfileNew, "btnProfileNew");
			this.btnProfileNew.Image = global::SimpleMP3Cutter.Properties.Resources.document_new;
			this.btnProfileNew.Name = "btnProfileNew";
			this.toolTip1.SetToolTip(this.btnProfileNew, resources.GetString("btnProfileNew.ToolTip"));
			this.btnProfileNew.UseVisualStyleBackColor = true;
			this.btnProfileNew.Click += new System.EventHandler(this.btnProfileNew_Click);
			// 
			// btnSaveSettimgs
			// 
			resources.ApplyResources(this.btnSaveSettimgs, "btnSaveSettimgs");
			this.btnSaveSettimgs.Image = global::SimpleMP3Cutter.Properties.Resources.disk_blue;
			this.btnSaveSettimgs.Name = "btnSaveSettimgs";
			this.toolTip1.SetToolTip(this.btnSaveSettimgs, resources.GetString("btnSaveSettimgs.ToolTip"));
			this.btnSaveSettimgs.UseVisualStyleBackColor = true;
			this.btnSaveSettimgs.Click += new System.EventHandler(this.btnSaveSettimgs_Click);
			// 
			// cmbProfile
			// 
			resources.ApplyResources(this.cmbProfile, "cmbProfile");
			this.cmbProfile.BackColor = System.Drawing.SystemColors.Control;
			this.cmbProfile.FormattingEnabled = true;
			this.cmbProfile.Name = "cmbProfile";
			this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.cmbProfile_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			// 
			// cmbFormat
			// 
			this.cmbFormat.BackColor = System.Drawing.SystemColors.Control;
			this.cmbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbFormat.DropDownBackColor = System.Drawing.SystemColors.Control;
			this.cmbFormat.DropDownBorderColor = System.Drawing.Color.Black;
			this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbFormat, "cmbFormat");
			this.cmbFormat.FormattingEnabled = true;
			this.cmbFormat.Name = "cmbFormat";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Image = global::SimpleMP3Cutter.Properties.Resources.check;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// chkNormalizeAudio
			// 
			resources.ApplyResources(this.chkNormalizeAudio, "chkNormalizeAudio");
			this.chkNormalizeAudio.BackColor = System.Drawing.Color.Transparent;
			this.chkNormalizeAudio.Name = "chkNormalizeAudio";
			this.chkNormalizeAudio.UseVisualStyleBackColor = false;
			// 
			// frmProfile
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.chkNormalizeAudio);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cmbFormat);
			this.Controls.Add(this.cmbProfile);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnProfileNew);
			this.Controls.Add(this.btnSaveSettimgs);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pgProfile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmProfile";
			this.Load += new System.EventHandler(this.frmProfile_Load);
			this.MouseLeave += new System.EventHandler(this.frmProfile_MouseLeave);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
	
		#endregion
		
	}
}
