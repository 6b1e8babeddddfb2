/*
 * Merges two text files of per-player notes, each entry a "[username=NAME]" header followed by
 * note text, into one file. Calculate parses file A into playersA, keeping only the first entry
 * per name and counting later repeats. If A exists, it then parses file B into playersB. Combine
 * must follow Calculate, because it walks playersB against playersA and stops when either list is
 * empty. Names found only in B are appended; names in both are either skipped by the two checkbox
 * rules or resolved in a DuplicateFoundForm dialog. The merged playersA is written to A, to B or
 * to a new file, as the radio buttons choose, and Combine then disables itself until Calculate
 * reloads both lists.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;



namespace NoteMaster
	{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{

		/// <summary>
		/// Entries parsed from file A, at most one per name. Combine merges into this same list, so
		/// after a combine it holds the result, and Calculate must clear and reload it.
		/// </summary>
		private ArrayList playersA = new ArrayList();	
		/// <summary>
		/// Entries parsed from file B in file order, repeats included; Combine only reads this
		/// list.
		/// </summary>
		private ArrayList playersB = new ArrayList();	
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox NoteFileA;
		private System.Windows.Forms.Button BrowseButtonA;
		private System.Windows.Forms.Button BrowseButtonB;
		private System.Windows.Forms.TextBox NoteFileB;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.TextBox NewResultsFile;
		private System.Windows.Forms.Button NewResultsBrowseButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label NoteFileACount;
		private System.Windows.Forms.Label NoteFileBCount;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label TotalCount;
		private System.Windows.Forms.Button CalculateButton;
		private System.Windows.Forms.Button CombineButton;

		/// <summary>
		/// Container that owns toolTip1 and is disposed with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox PreceedText;
		private System.Windows.Forms.Button DupButton;
		private System.Windows.Forms.Label dupText;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button HelpButton;
		private System.Windows.Forms.LinkLabel onlineLink;
		private System.Windows.Forms.CheckBox IngoreB;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label PlayersAddTotal;
		private System.Windows.Forms.Label PlayersUpdatedTotal;
		private System.Windows.Forms.LinkLabel EmailLink;

		/// <summary>
		/// Builds the controls, then replaces the designer placeholder text with default note file
		/// paths. Checking radioButton3 raises its handler, which enables the new-file box and its
		/// Browse button. Each link label gets its whole text as one link whose data is the target
		/// its click handler opens.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


			NoteFileA.Text = @"C:\Program Files\PokerStars\Notes.txt";
			NoteFileB.Text = @"C:\Program Files\PokerStars\Notes2.txt";
			NewResultsFile.Text = @"C:\Program Files\PokerStars\Notes3.txt";
			radioButton3.Checked = true;
			checkBox1.Checked = true;

			onlineLink.Links.Add( 0, onlineLink.Text.Length, "www.tablememo.example" );
			EmailLink.Links.Add( 0, EmailLink.Text.Length, "mailto:support@tablememo.example" );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not on the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.NoteFileA = new System.Windows.Forms.TextBox();
			this.BrowseButtonA = new System.Windows.Forms.Button();
			this.BrowseButtonB = new System.Windows.Forms.Button();
			this.NoteFileB = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.NewResultsFile = new System.Windows.Forms.TextBox();
			this.NewResultsBrowseButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.NoteFileACount = new System.Windows.Forms.Label();
			this.NoteFileBCount = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.TotalCount = new System.Windows.Forms.Label();
			this.CalculateButton = new System.Windows.Forms.Button();
			this.CombineButton = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.PreceedText = new System.Windows.Forms.TextBox();
			this.DupButton = new System.Windows.Forms.Button();
			this.dupText = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.HelpButton = new System.Windows.Forms.Button();
			this.onlineLink = new System.Windows.Forms.LinkLabel();
			this.IngoreB = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.PlayersAddTotal = new System.Windows.Forms.Label();
			this.PlayersUpdatedTotal = new System.Windows.Forms.Label();
			this.EmailLink = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 8, 23 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 64, 23 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Note file A:";
			// 
			// NoteFileA
			// 
			this.NoteFileA.Location = new System.Drawing.Point( 79, 19 );
			this.NoteFileA.Name = "NoteFileA";
			this.NoteFileA.Size = new System.Drawing.Size( 305, 20 );
			this.NoteFileA.TabIndex = 1;
			this.NoteFileA.Text = "textBox1";
			// 
			// BrowseButtonA
			// 
			this.BrowseButtonA.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BrowseButtonA.Location = new System.Drawing.Point( 392, 18 );
			this.BrowseButtonA.Name = "BrowseButtonA";
			this.BrowseButtonA.Size = new System.Drawing.Size( 64, 23 );
			this.BrowseButtonA.TabIndex = 2;
			this.BrowseButtonA.Text = "Browse";
			this.toolTip1.SetToolTip( this.BrowseButtonA, "Use to navigate to your notes file if the path currently displayed is not correct" +
				"." );
			this.BrowseButtonA.Click += new System.EventHandler( this.BrowseButtonA_Click );
			// 
			// BrowseButtonB
			// 
			this.BrowseButtonB.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BrowseButtonB.Location = new System.Drawing.Point( 392, 52 );
			this.BrowseButtonB.Name = "BrowseButtonB";
			this.BrowseButtonB.Size = new System.Drawing.Size( 64, 23 );
			this.BrowseButtonB.TabIndex = 5;
			this.BrowseButtonB.Text = "Browse";
			this.toolTip1.SetToolTip( this.BrowseButtonB, "Use to navigate to your notes file if the path currently displayed is not correct" +
				"." );
			this.BrowseButtonB.Click += new System.EventHandler( this.BrowseButtonB_Click );
			// 
			// NoteFileB
			// 
			this.NoteFileB.Location = new System.Drawing.Point( 79, 53 );
			this.NoteFileB.Name = "NoteFileB";
			this.NoteFileB.Size = new System.Drawing.Size( 305, 20 );
			this.NoteFileB.TabIndex = 4;
			this.NoteFileB.Text = "textBox2";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 8, 55 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 64, 23 );
			this.label2.TabIndex = 3;
			this.label2.Text = "Note file B:";
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point( 7, 120 );
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size( 240, 24 );
			this.radioButton1.TabIndex = 6;
			this.radioButton1.Text = "Replace Note File A with combined results";
			this.toolTip1.SetToolTip( this.radioButton1, "Warning:  Your original Note A file will be replaced with the combined Note A and" +
				" B results with this option." );
			this.radioButton1.CheckedChanged += new System.EventHandler( this.radioButton1_CheckedChanged );
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point( 7, 144 );
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size( 248, 24 );
			this.radioButton2.TabIndex = 7;
			this.radioButton2.Text = "Replace Note File B with combined results";
			this.toolTip1.SetToolTip( this.radioButton2, "Warning:  Your original Note B file will be replaced with the combined Note A and" +
				" B results with this option." );
			this.radioButton2.CheckedChanged += new System.EventHandler( this.radioButton2_CheckedChanged );
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point( 7, 168 );
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size( 145, 24 );
			this.radioButton3.TabIndex = 8;
			this.radioButton3.Text = "Save results to new file:";
			this.toolTip1.SetToolTip( this.radioButton3, "Safest way to combine notes is with this option.  A new notes file will be created" +
				" with the combination of A and B.  You\'ll then need to put this file in the corr" +
				"ect place for it to work while playing poker." );
			this.radioButton3.CheckedChanged += new System.EventHandler( this.radioButton3_CheckedChanged );
			// 
			// NewResultsFile
			// 
			this.NewResultsFile.Location = new System.Drawing.Point( 144, 168 );
			this.NewResultsFile.Name = "NewResultsFile";
			this.NewResultsFile.Size = new System.Drawing.Size( 240, 20 );
			this.NewResultsFile.TabIndex = 9;
			this.NewResultsFile.Text = "textBox1";
			// 
			// NewResultsBrowseButton
			// 
			this.NewResultsBrowseButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.NewResultsBrowseButton.Location = new System.Drawing.Point( 392, 167 );
			this.NewResultsBrowseButton.Name = "NewResultsBrowseButton";
			this.NewResultsBrowseButton.Size = new System.Drawing.Size( 64, 23 );
			this.NewResultsBrowseButton.TabIndex = 10;
			this.NewResultsBrowseButton.Text = "Browse";
			this.NewResultsBrowseButton.Click += new System.EventHandler( this.NewResultsBrowseButton_Click );
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 432, 1 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 104, 16 );
			this.label3.TabIndex = 11;
			this.label3.Text = "Player Notes Count";
			// 
			// NoteFileACount
			// 
			this.NoteFileACount.Location = new System.Drawing.Point( 472, 26 );
			this.NoteFileACount.Name = "NoteFileACount";
			this.NoteFileACount.Size = new System.Drawing.Size( 40, 23 );
			this.NoteFileACount.TabIndex = 12;
			this.NoteFileACount.Text = "0";
			// 
			// NoteFileBCount
			// 
			this.NoteFileBCount.Location = new System.Drawing.Point( 472, 58 );
			this.NoteFileBCount.Name = "NoteFileBCount";
			this.NoteFileBCount.Size = new System.Drawing.Size( 40, 23 );
			this.NoteFileBCount.TabIndex = 13;
			this.NoteFileBCount.Text = "0";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point( 8, 288 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 72, 32 );
			this.label4.TabIndex = 14;
			this.label4.Text = "Total new unique count:";
			// 
			// TotalCount
			// 
			this.TotalCount.Location = new System.Drawing.Point( 96, 296 );
			this.TotalCount.Name = "TotalCount";
			this.TotalCount.Size = new System.Drawing.Size( 48, 23 );
			this.TotalCount.TabIndex = 15;
			this.TotalCount.Text = "0";
			// 
			// CalculateButton
			// 
			this.CalculateButton.BackColor = System.Drawing.Color.LightBlue;
			this.CalculateButton.Location = new System.Drawing.Point( 392, 208 );
			this.CalculateButton.Name = "CalculateButton";
			this.CalculateButton.Size = new System.Drawing.Size( 64, 23 );
			this.CalculateButton.TabIndex = 16;
			this.CalculateButton.Text = "Calculate";
			this.toolTip1.SetToolTip( this.CalculateButton, "Hit the calculate button first to see the count of unique notes in each A and B f" +
				"ile and to set up the combining process." );
			this.CalculateButton.Click += new System.EventHandler( this.CalculateButton_Click );
			// 
			// CombineButton
			// 
			this.CombineButton.BackColor = System.Drawing.Color.LightGreen;
			this.CombineButton.Location = new System.Drawing.Point( 392, 247 );
			this.CombineButton.Name = "CombineButton";
			this.CombineButton.Size = new System.Drawing.Size( 64, 23 );
			this.CombineButton.TabIndex = 17;
			this.CombineButton.Text = "Combine";
			this.toolTip1.SetToolTip( this.CombineButton, "Once you\'ve hit the calculate button, hit this button to begin the combining proc" +
				"ess.  This is an interactive process." );
			this.CombineButton.Click += new System.EventHandler( this.CombineButton_Click );
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point( 8, 232 );
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size( 232, 40 );
			this.checkBox1.TabIndex = 18;
			this.checkBox1.Text = "Don\'t warn about exact duplicate notes.";
			this.toolTip1.SetToolTip( this.checkBox1, "If you uncheck this, you\'ll be prompted to verify each combination, even if the c" +
				"urrent notes are exactly the same in both file A and B." );
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point( 7, 89 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 192, 23 );
			this.label5.TabIndex = 19;
			this.label5.Text = "Preceed Note file B text with this text:";
			this.toolTip1.SetToolTip( this.label5, "Inserting text here will cause the text to be inserted before every note in the " +
				"Note file B.  Useful if you are combining a friends notes with your notes." );
			// 
			// PreceedText
			// 
			this.PreceedText.Location = new System.Drawing.Point( 199, 86 );
			this.PreceedText.Name = "PreceedText";
			this.PreceedText.Size = new System.Drawing.Size( 185, 20 );
			this.PreceedText.TabIndex = 20;
			this.PreceedText.Text = "";
			this.toolTip1.SetToolTip( this.PreceedText, "Inserting text here will cause the text to be inserted before every note in the " +
				"Note file B.  Useful if you are combining a friends notes with your notes." );
			// 
			// DupButton
			// 
			this.DupButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.DupButton.Enabled = false;
			this.DupButton.Location = new System.Drawing.Point( 256, 212 );
			this.DupButton.Name = "DupButton";
			this.DupButton.Size = new System.Drawing.Size( 96, 23 );
			this.DupButton.TabIndex = 21;
			this.DupButton.Text = "Check for dups";
			this.DupButton.Visible = false;
			this.DupButton.Click += new System.EventHandler( this.DupButton_Click );
			// 
			// dupText
			// 
			this.dupText.Location = new System.Drawing.Point( 96, 336 );
			this.dupText.Name = "dupText";
			this.dupText.Size = new System.Drawing.Size( 48, 23 );
			this.dupText.TabIndex = 22;
			this.dupText.Text = "0";
			// 
			// HelpButton
			// 
			this.HelpButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.HelpButton.Location = new System.Drawing.Point( 392, 291 );
			this.HelpButton.Name = "HelpButton";
			this.HelpButton.Size = new System.Drawing.Size( 64, 23 );
			this.HelpButton.TabIndex = 23;
			this.HelpButton.Text = "Help!";
			this.toolTip1.SetToolTip( this.HelpButton, "Click this button for help and info about the program." );
			this.HelpButton.Click += new System.EventHandler( this.HelpButton_Click );
			// 
			// onlineLink
			// 
			this.onlineLink.Location = new System.Drawing.Point( 342, 318 );
			this.onlineLink.Name = "onlineLink";
			this.onlineLink.Size = new System.Drawing.Size( 184, 23 );
			this.onlineLink.TabIndex = 24;
			this.onlineLink.TabStop = true;
			this.onlineLink.Text = "http://www.TableMemo.example";
			this.toolTip1.SetToolTip( this.onlineLink, "http://www.tablememo.example" );
			this.onlineLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.onlineLink_LinkClicked );
			// 
			// IngoreB
			// 
			this.IngoreB.Checked = true;
			this.IngoreB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.IngoreB.Location = new System.Drawing.Point( 8, 216 );
			this.IngoreB.Name = "IngoreB";
			this.IngoreB.Size = new System.Drawing.Size( 200, 24 );
			this.IngoreB.TabIndex = 25;
			this.IngoreB.Text = "Ignore if B is fully contained in A";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point( 8, 328 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 88, 32 );
			this.label6.TabIndex = 26;
			this.label6.Text = "Total duplicates in file A:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point( 160, 288 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 80, 32 );
			this.label7.TabIndex = 27;
			this.label7.Text = "Players Added from B:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point( 160, 328 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 88, 40 );
			this.label8.TabIndex = 28;
			this.label8.Text = "Players Updated in A from B:";
			// 
			// PlayersAddTotal
			// 
			this.PlayersAddTotal.Location = new System.Drawing.Point( 264, 296 );
			this.PlayersAddTotal.Name = "PlayersAddTotal";
			this.PlayersAddTotal.Size = new System.Drawing.Size( 56, 23 );
			this.PlayersAddTotal.TabIndex = 29;
			this.PlayersAddTotal.Text = "0";
			// 
			// PlayersUpdatedTotal
			// 
			this.PlayersUpdatedTotal.Location = new System.Drawing.Point( 264, 336 );
			this.PlayersUpdatedTotal.Name = "PlayersUpdatedTotal";
			this.PlayersUpdatedTotal.Size = new System.Drawing.Size( 56, 23 );
			this.PlayersUpdatedTotal.TabIndex = 30;
			this.PlayersUpdatedTotal.Text = "0";
			// 
			// EmailLink
			// 
			this.EmailLink.Location = new System.Drawing.Point( 344, 344 );
			this.EmailLink.Name = "EmailLink";
			this.EmailLink.Size = new System.Drawing.Size( 184, 23 );
			this.EmailLink.TabIndex = 31;
			this.EmailLink.TabStop = true;
			this.EmailLink.Text = "Contact:  support@tablememo.example";
			this.EmailLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.EmailLink_LinkClicked );
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.BackColor = System.Drawing.Color.Beige;
			this.ClientSize = new System.Drawing.Size( 528, 365 );
			this.Controls.Add( this.EmailLink );
			this.Controls.Add( this.PlayersUpdatedTotal );
			this.Controls.Add( this.PlayersAddTotal );
			this.Controls.Add( this.label8 );
			this.Controls.Add( this.label7 );
			this.Controls.Add( this.label6 );
			this.Controls.Add( this.IngoreB );
			this.Controls.Add( this.onlineLink );
			this.Controls.Add( this.HelpButton );
			this.Controls.Add( this.dupText );
			this.Controls.Add( this.DupButton );
			this.Controls.Add( this.PreceedText );
			this.Controls.Add( this.label5 );
			this.Controls.Add( this.checkBox1 );
			this.Controls.Add( this.CombineButton );
			this.Controls.Add( this.CalculateButton );
			this.Controls.Add( this.TotalCount );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.NoteFileBCount );
			this.Controls.Add( this.NoteFileACount );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.NewResultsBrowseButton );
			this.Controls.Add( this.NewResultsFile );
			this.Controls.Add( this.radioButton3 );
			this.Controls.Add( this.radioButton2 );
			this.Controls.Add( this.radioButton1 );
			this.Controls.Add( this.BrowseButtonB );
			this.Controls.Add( this.NoteFileB );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.BrowseButtonA );
			this.Controls.Add( this.NoteFileA );
			this.Controls.Add( this.label1 );
			this.Name = "Form1";
			this.Text = "TableMemo.example  Version1.01";
			this.ResumeLayout( false );
		}

		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this STA thread until the form closes.
			Application.Run(new Form1());
		}

		/// <summary>
		/// Results go back into file A, so the new-file path and its Browse button are disabled.
		/// </summary>
		private void radioButton1_CheckedChanged( object sender, System.EventArgs e )
		{
			NewResultsFile.Enabled = false;
			NewResultsBrowseButton.Enabled = false;
		}

		/// <summary>
		/// Results go back into file B, so the new-file controls are disabled.
		/// </summary>
		private void radioButton2_CheckedChanged( object sender, System.EventArgs e )
		{
			NewResultsFile.Enabled = false;
			NewResultsBrowseButton.Enabled = false;
		}

		/// <summary>
		/// Only this option writes to NewResultsFile, so its controls are enabled.
		/// </summary>
		private void radioButton3_CheckedChanged( object sender, System.EventArgs e )
		{
			NewResultsFile.Enabled = true;
			NewResultsBrowseButton.Enabled = true;
		}

		/// <summary>
		/// Lets the user pick file A with an open dialog limited to .txt and .text files. The path
		/// changes only on OK, and RestoreDirectory puts the working directory back afterwards.
		/// </summary>
		private void BrowseButtonA_Click( object sender, System.EventArgs e )
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = "Text files (*.txt,*.text)|*.txt;*.text";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;

			if ( openFileDialog1.ShowDialog() == DialogResult.OK )
			{
				NoteFileA.Text = openFileDialog1.FileName;
			}
		}

		/// <summary>
		/// Same dialog as for A, filling NoteFileB.
		/// </summary>
		private void BrowseButtonB_Click( object sender, System.EventArgs e )
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = "Text files (*.txt,*.text)|*.txt;*.text";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;

			if ( openFileDialog1.ShowDialog() == DialogResult.OK )
			{
				NoteFileB.Text = openFileDialog1.FileName;
			}
		
		}

		/// <summary>
		/// This is also an open dialog, which by default accepts only a file that already exists; a
		/// new file name can still be typed into the box.
		/// </summary>
		private void NewResultsBrowseButton_Click( object sender, System.EventArgs e )
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = "Text files (*.txt,*.text)|*.txt;*.text";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;

			if ( openFileDialog1.ShowDialog() == DialogResult.OK )
			{
				NewResultsFile.Text = openFileDialog1.FileName;
			}
		}

		/// <summary>
		/// Resets both lists and all counters, then parses A and, only if A exists, B. Each entry
		/// runs from one "[username=" marker to the next: the name sits between the marker and its
		/// closing bracket, and the notes are the rest, trimmed. Example:
		/// "[username=Bob]\r\nloose\r\n[username=Al]..." gives name "Bob" and notes "loose". If
		/// reading fails partway, the lists keep whatever was parsed before the failure.
		/// </summary>
		private void CalculateButton_Click( object sender, System.EventArgs e )
		{

			// Combine is re-enabled here because a finished Combine disables it; it still refuses
			// to run if either list ends up empty.
			CombineButton.Enabled = true;
			playersA.Clear();
			playersB.Clear();
			TotalCount.Text = "0";
			NoteFileBCount.Text = "0";
			NoteFileACount.Text = "0";
			dupText.Text = "0";

			try
			{
				if ( File.Exists( NoteFileA.Text ) )
				{
					StreamReader sr = new StreamReader( File.OpenRead(NoteFileA.Text), System.Text.Encoding.Default );

					string text = sr.ReadToEnd();
					sr.DiscardBufferedData();
					sr.Close();

					int firstPlace = 0;
					int lastPlace = 0;
					int secondEndBracket = 0;
					int secondStartBracket = 0;
					int dupNames = 0;
					string playerName = "";
					string playerNotes = "";
				

					// Ends when IndexOf returns -1, meaning no marker exists at or after
					// firstPlace.
					while ( firstPlace != -1 )
					{
						firstPlace = text.IndexOf( "[username=", firstPlace );

						if ( firstPlace != -1 )
						{
							lastPlace = text.IndexOf( "]", firstPlace );

							// added this extra step to handle when a username ends with an ] because 
							// it is also used to mark the end of the username notes
							secondEndBracket = text.IndexOf( "]", lastPlace+1 );
							// A second ] within 8 characters of the first is taken as the true end
							// of the name. For "[username=a]b]" the brackets are at 11 and 13, and
							// 13-11=2, so the name becomes "a]b".
							if ( secondEndBracket != -1 && secondEndBracket-lastPlace <= 8 )
								lastPlace = secondEndBracket;

							// Substring skips the leading [ and stops before the closing ].
							// Removing "username=" then leaves only the name, with any line breaks
							// inside it dropped.
							playerName = text.Substring( firstPlace + 1, lastPlace-firstPlace-1 );
							playerName = playerName.Replace( "\r", "");
							playerName = playerName.Replace( "\n", "");
							playerName = playerName.Replace("username=", "");

							// find next marking of another username (or the end of file if it is there)
							secondStartBracket = text.IndexOf( "[username=", lastPlace);
							if ( secondStartBracket == -1 ) // there aren't any more!
								secondStartBracket = text.Length;

							// gather up all the notes
							playerNotes = text.Substring( lastPlace+1, secondStartBracket-lastPlace-1 );
							// TrimStart(null) and TrimEnd(null) trim all white space, so the line
							// break after the header and the one before the next header are
							// dropped.
							playerNotes = playerNotes.TrimStart(null);
							playerNotes = playerNotes.TrimEnd(null);

							// make a new player to hold the info
							Player p = new Player( playerName, playerNotes );
							
							// Only the first entry for a name is kept in A; later ones are dropped
							// and counted in dupText.
							string duplicate = PlayerAContains( p.m_PlayerName );
							if ( duplicate == null )
							{
								playersA.Add( p );
							}
							else
							{
								// duplicate found within a  
								dupNames++;
								dupText.Text = dupNames.ToString();

							}

							// Searching resumes from the closing bracket; the header's own marker
							// lies before it, so it is not found again.
							firstPlace = lastPlace; // start again on this file reader
						}
					} // loop for reading each username

					NoteFileACount.Text = playersA.Count.ToString();
				

					// load in file B
					if ( File.Exists( NoteFileB.Text ) )
					{
						// File B is read only when file A exists, and duplicate names in B are all kept.
						StreamReader srb = new StreamReader( File.OpenRead(NoteFileB.Text), System.Text.Encoding.Default );
						string ftext = srb.ReadToEnd();
						srb.DiscardBufferedData();
						srb.Close();
						firstPlace = 0;
						lastPlace = 0;
						secondStartBracket = 0;
						playerName = "";
						playerNotes = "";

						while ( firstPlace != -1 )
						{
							firstPlace = ftext.IndexOf( "[username=", firstPlace );

							if ( firstPlace != -1 )
							{
								lastPlace = ftext.IndexOf( "]", firstPlace );

								// the same step as in A, so a name ending with an ] reads the same
								secondEndBracket = ftext.IndexOf( "]", lastPlace+1 );
								if ( secondEndBracket != -1 && secondEndBracket-lastPlace <= 8 )
									lastPlace = secondEndBracket;

								playerName = ftext.Substring( firstPlace + 1, lastPlace-firstPlace-1 );
								playerName = playerName.Replace( "\r", "");
								playerName = playerName.Replace( "\n", "");
								playerName = playerName.Replace("username=", "");

								// find next marking of another username (or the end of file if it is there)
								secondStartBracket = ftext.IndexOf( "[username=", lastPlace);
								if ( secondStartBracket == -1 ) // there aren't any more!
									secondStartBracket = ftext.Length;

								// gather up all the notes
								playerNotes = ftext.Substring( lastPlace+1, secondStartBracket-lastPlace-1 );
								playerNotes = playerNotes.TrimStart(null);
								playerNotes = playerNotes.TrimEnd(null);

								// make a new player to hold the info
								Player p = new Player( playerName, playerNotes );
								// Unlike A, every B entry is kept, so a name repeated in B is
								// merged once per entry.
								playersB.Add( p );

								firstPlace = lastPlace; // start again on this file reader
							}
						} // loop for reading each username

						NoteFileBCount.Text = playersB.Count.ToString();
					}
					else
					{
						MessageBox.Show("File B does not exist: " + NoteFileB.Text );
					}
				}
				else
				{
					MessageBox.Show("File does not exist: " + NoteFileA.Text );
				}
			}
			catch ( System.IO.IOException )
			{
				// IOException covers a file held open by another program as well as other read
				// failures.
				MessageBox.Show("File is already open by another program.  (You probably just need to close PokerStars)");
			}
			catch ( Exception except )
			{
				// Any other failure shows the full exception text.
				MessageBox.Show("Error: " + except.ToString() );
			}
		}

		/// <summary>
		/// Returns the notes of the first A entry with this exact name, or null when there is none.
		/// </summary>
		private string PlayerAContains( string username )
		{
			// Linear scan of playersA; Combine calls it once per B entry.
			foreach ( Player player in playersA )
			{
				if ( player.m_PlayerName == username )
					return player.m_PlayerNotes;
			}
			
			return null;
		
		}

		/// <summary>
		/// Returns true when the notes of the last A entry with this name contain notes as a
		/// substring. With no such entry PlayerANotes stays empty, so only empty notes match, since
		/// IndexOf("") returns 0.
		/// </summary>
		private bool PlayerAContainsFullB( string username, string notes )
		{
			string PlayerANotes = "";
			foreach ( Player player in playersA )
			{
				if ( player.m_PlayerName == username )
					PlayerANotes = player.m_PlayerNotes;
			}

			// see if A contains the entire B and if so, return true.
			if ( PlayerANotes.IndexOf( notes ) > -1 )
				return true;

			return false;
		}

		/// <summary>
		/// Replaces the first entry named name in results with a new entry holding newNotes.
		/// Combine passes playersA itself as results, so the Remove hits the list being scanned,
		/// and the break ends the loop right after it. The new entry goes to the end of playersA,
		/// so an updated player moves to the end of the written file; if no entry matches, the new
		/// one is only appended.
		/// </summary>
		private void AdjustPlayerANotes( string name, string newNotes, ArrayList results )
		{
			foreach ( Player player in results )
			{
				if ( player.m_PlayerName == name )
				{
					playersA.Remove( player );
					break;
				}
			}

			Player p = new Player( name, newNotes );
			playersA.Add( p );
		}


		// results is the merged final product
		private void WriteResults( ArrayList results )
		{
			// The target follows the radio buttons: A, then B, otherwise the new-file path.
			string filename = "";
			if ( radioButton1.Checked )
				filename = NoteFileA.Text;
			else if ( radioButton2.Checked )
				filename = NoteFileB.Text;
			else 
				filename = NewResultsFile.Text;

			// check if file exists first, and if so, warn user
			if ( File.Exists( filename ) )
			{
				// Only an existing target asks for confirmation. Choosing No returns without
				// writing, though Combine still shows its counts and disables itself.
				DialogResult result = MessageBox.Show (("You are about to overwrite the file: " + filename + " with your new results." + "\r\n" + "Hit Yes if this is okay or No to cancel."), 
					"Warning! Settings Not saved", MessageBoxButtons.YesNo);

				if ( result == DialogResult.No )
					return;
            
			}


			// The false argument overwrites rather than appends; the file is truncated before any
			// entry is written. The writer is closed even when writing fails.
			try
			{
				using ( StreamWriter sw = new StreamWriter( filename, false, System.Text.Encoding.Default ) )
				{
					foreach ( Player player in results )
					{
						// Each entry is written as its header line followed by its notes, the same
						// shape Calculate parses, so an output file can be used as A or B again.
						string s = "[username=" + player.m_PlayerName + "]";
						sw.WriteLine( s );
						sw.WriteLine( player.m_PlayerNotes );
					}
				}
			}
			catch ( Exception except )
			{
				MessageBox.Show( "Could not write the results to " + filename + ": " + except.Message );
			}
		}

		/// <summary>
		/// Merges playersB into playersA in B's order, using A's notes for the same name (or null)
		/// to pick the case. B is skipped, with no count, when its notes exactly match A's and
		/// checkBox1 is set, or when A's notes contain B's and IngoreB is set. Any other name
		/// already in A opens the dialog, whose result replaces A's notes. A name absent from A is
		/// added, prefixed with PreceedText and a space when that text is non-empty.
		/// </summary>
		private void CombineButton_Click(object sender, System.EventArgs e)
		{
			// Both lists come only from Calculate, and a finished Combine leaves this button
			// disabled until Calculate runs again.
			if ( playersA.Count == 0 || playersB.Count == 0 )
			{
				MessageBox.Show( "Zero players in one of your two files.  Did you hit the calculate button?" );
				return;
			}


			int playersAdded = 0;
			int playersUpdated = 0;

			// the arraylist that will be passed in to WriteResults to write out
			// results becomes playersA itself, not a copy, so additions and AdjustPlayerANotes
			// change playersA while the loop runs; only playersB is enumerated, so this does not
			// break the loop.
			ArrayList results = playersA; // playersA is already loaded up with notes from Player A's file

			

			foreach ( Player playerB in playersB )
			{
				// Updated and added entries go into playersA, so a name repeated in B is compared
				// against what the earlier B entry produced.
				string duplicate = PlayerAContains( playerB.m_PlayerName );
				
				// check for those users who exist in both 
				bool SkipAlert = false;
				
				// if user has checked "don't alert" and they match exactly, toss one one
				if ( duplicate == playerB.m_PlayerNotes &&  checkBox1.Checked )
				{
					SkipAlert = true;
				}

				// check "ignore if b is same in a" is checked, and do not show or add current B if this is true already
				if ( IngoreB.Checked && duplicate != null && duplicate.IndexOf( playerB.m_PlayerNotes ) > -1 )
				{
					SkipAlert = true; // so a does not alert later, but just does nothing.
				}



				if ( SkipAlert == false )
				{
					if ( duplicate != null )
					{
						// ShowDialog blocks until the dialog closes; GetNewNotes then supplies the
						// notes that replace A's entry.
						DuplicateFoundForm dup = new DuplicateFoundForm( duplicate, playerB.m_PlayerNotes, playerB.m_PlayerName, PreceedText.Text );
						dup.ShowDialog();
					
						// take the returned new result and put it in the results list to write out
						AdjustPlayerANotes( playerB.m_PlayerName, dup.GetNewNotes(), results );
						playersUpdated++;
					}
					else 
					{
						// Would add B to the file if file A doesn't contain this username already,
						// But offers the ability to Preceed each B with some text over a friends
						if ( PreceedText.Text != "" )
						{
							// A new Player is made so the B entry itself keeps its original notes.
							Player newp = new Player( playerB.m_PlayerName, PreceedText.Text + " " + playerB.m_PlayerNotes );
							results.Add( newp );
						}
						else
							results.Add( playerB );

						playersAdded++;
				
					} // player A doesn't contain user name at all
				
				}
			}


			// Size of the merged list: A's kept entries plus those added from B, since updates
			// replace entries rather than add them.
			TotalCount.Text = results.Count.ToString();

			WriteResults( results );

			CombineButton.Enabled = false;
			PlayersAddTotal.Text = playersAdded.ToString();
			PlayersUpdatedTotal.Text = playersUpdated.ToString();

		}

		private void DupButton_Click(object sender, System.EventArgs e)
		{
			// DupButton starts hidden and disabled, so this message shows only if that setting
			// changes.
			MessageBox.Show("Button does not do anything yet." + "\r\n" + "Number of duplicate entries after calculating is displayed to the right of this button.");
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("For complete details, visit: http://www.tablememo.example" +
				"\r\n\r\nEnter the two poker notes files you want to combine at the top." +
				"\r\nSelect which option you want for your newly created notes file." + 
				"\r\nSelect any additional options you want via the checkboxes." +
				"\r\nHit the 'calculate' button." +
				"\r\nHit the 'combine' button.  If an easy combine is not possible, the program will ask you to confirm." +
				"\r\n" +
				"\r\nCheck TableMemo.example for the latest version plus new poker utilities coming out soon!" + 
				"\r\n\r\n(The website is still under construction, so I may not have content on it when you first check it)." ,
				"Quick Help");
		}

		/// <summary>
		/// Marks the link visited and passes its data, set in the constructor, to Process.Start
		/// only when the data starts with "www".
		/// </summary>
		private void onlineLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Determine which link was clicked within the LinkLabel.
			onlineLink.Links[onlineLink.Links.IndexOf(e.Link)].Visited = true;

			// Display the appropriate link based on the value of the 
			// LinkData property of the Link object.
			string target = e.Link.LinkData as string;

			// If the value looks like a URL, navigate to it.
			if (null != target && target.StartsWith("www"))
			{
				System.Diagnostics.Process.Start(target);
			}
		}


		/// <summary>
		/// Same as onlineLink, except the data must start with "mail", which the mailto target set
		/// in the constructor does.
		/// </summary>
		private void EmailLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Determine which link was clicked within the LinkLabel.
			EmailLink.Links[EmailLink.Links.IndexOf(e.Link)].Visited = true;

			// Display the appropriate link based on the value of the 
			// LinkData property of the Link object.
			string target = e.Link.LinkData as string;

			// If the value looks like a URL, navigate to it.
			if (null != target && target.StartsWith("mail"))
			{
				System.Diagnostics.Process.Start(target);
			}

		
		}
	}
}
