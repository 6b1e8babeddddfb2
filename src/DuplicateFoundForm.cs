/*
 * Holds one duplicate player's notes from both files and starts with A's notes as the result. Any
 * of three buttons can replace that result and then close the dialog, and the caller reads it with
 * GetNewNotes once the modal dialog returns. The prefix is added to B's notes before anything is
 * stored or shown, so Keep B and the combined box both see the prefixed text.
 */
namespace NoteMaster
{
	/// <summary>
	/// The merge dialog that Combine opens for a player found in both files with different notes.
	/// It shows both notes and lets the user keep A's, keep B's or combine them; closing it any
	/// other way keeps A's notes.
	/// </summary>
	public class DuplicateFoundForm : System.Windows.Forms.Form
	{
		private string notesA;
		private string notesB;
		private string newNotes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label PlayerName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox NotesA;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox NotesB;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox CombinedNotes;
		private System.Windows.Forms.Button KeepAButton;
		private System.Windows.Forms.Button KeepBButton;
		private System.Windows.Forms.Button CombineButton;

		/// <summary>
		/// B's notes get the preceding text and a space in front when that text is not empty, as
		/// Form1 does for players new to A.
		/// </summary>
		public DuplicateFoundForm( string notesA, string notesB, string name, string preceedText )
		{
			InitializeComponent();

			if ( preceedText != "" )
				notesB = preceedText + " " + notesB;

			this.notesA = notesA;
			this.notesB = notesB;
			// Preset here, so closing the window without pressing a button leaves A's notes as the
			// result.
			newNotes = notesA;

			PlayerName.Text = name;
			NotesA.Text = notesA;
			NotesB.Text = notesB;
			// Starting text for the editable box: notes "a" and "b" with prefix "Pre:" give "a
			// Pre: b".
			CombinedNotes.Text = notesA + " " + notesB;
		}

		/// <summary>
		/// The notes that replace A's entry once the dialog has closed.
		/// </summary>
		public string GetNewNotes()
		{
			return newNotes;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.PlayerName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.NotesA = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.NotesB = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.CombinedNotes = new System.Windows.Forms.TextBox();
			this.KeepAButton = new System.Windows.Forms.Button();
			this.KeepBButton = new System.Windows.Forms.Button();
			this.CombineButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 8, 12 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 88, 23 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Player:";
			// 
			// PlayerName
			// 
			this.PlayerName.Location = new System.Drawing.Point( 104, 12 );
			this.PlayerName.Name = "PlayerName";
			this.PlayerName.Size = new System.Drawing.Size( 344, 23 );
			this.PlayerName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 8, 40 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 88, 23 );
			this.label2.TabIndex = 2;
			this.label2.Text = "Notes in A:";
			// 
			// NotesA
			// 
			this.NotesA.Location = new System.Drawing.Point( 104, 40 );
			this.NotesA.Multiline = true;
			this.NotesA.Name = "NotesA";
			this.NotesA.ReadOnly = true;
			this.NotesA.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.NotesA.Size = new System.Drawing.Size( 344, 64 );
			this.NotesA.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 8, 112 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 88, 23 );
			this.label3.TabIndex = 4;
			this.label3.Text = "Notes in B:";
			// 
			// NotesB
			// 
			this.NotesB.Location = new System.Drawing.Point( 104, 112 );
			this.NotesB.Multiline = true;
			this.NotesB.Name = "NotesB";
			this.NotesB.ReadOnly = true;
			this.NotesB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.NotesB.Size = new System.Drawing.Size( 344, 64 );
			this.NotesB.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point( 8, 184 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 88, 23 );
			this.label4.TabIndex = 6;
			this.label4.Text = "Combined notes:";
			// 
			// CombinedNotes
			// 
			this.CombinedNotes.Location = new System.Drawing.Point( 104, 184 );
			this.CombinedNotes.Multiline = true;
			this.CombinedNotes.Name = "CombinedNotes";
			this.CombinedNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.CombinedNotes.Size = new System.Drawing.Size( 344, 88 );
			this.CombinedNotes.TabIndex = 7;
			// 
			// KeepAButton
			// 
			this.KeepAButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.KeepAButton.Location = new System.Drawing.Point( 104, 284 );
			this.KeepAButton.Name = "KeepAButton";
			this.KeepAButton.Size = new System.Drawing.Size( 64, 23 );
			this.KeepAButton.TabIndex = 8;
			this.KeepAButton.Text = "Keep A";
			this.KeepAButton.Click += new System.EventHandler( this.KeepAButton_Click );
			// 
			// KeepBButton
			// 
			this.KeepBButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.KeepBButton.Location = new System.Drawing.Point( 176, 284 );
			this.KeepBButton.Name = "KeepBButton";
			this.KeepBButton.Size = new System.Drawing.Size( 64, 23 );
			this.KeepBButton.TabIndex = 9;
			this.KeepBButton.Text = "Keep B";
			this.KeepBButton.Click += new System.EventHandler( this.KeepBButton_Click );
			// 
			// CombineButton
			// 
			this.CombineButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CombineButton.Location = new System.Drawing.Point( 248, 284 );
			this.CombineButton.Name = "CombineButton";
			this.CombineButton.Size = new System.Drawing.Size( 64, 23 );
			this.CombineButton.TabIndex = 10;
			this.CombineButton.Text = "Combine";
			this.CombineButton.Click += new System.EventHandler( this.CombineButton_Click );
			// 
			// DuplicateFoundForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.BackColor = System.Drawing.Color.Beige;
			this.ClientSize = new System.Drawing.Size( 456, 318 );
			this.Controls.Add( this.CombineButton );
			this.Controls.Add( this.KeepBButton );
			this.Controls.Add( this.KeepAButton );
			this.Controls.Add( this.CombinedNotes );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.NotesB );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.NotesA );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.PlayerName );
			this.Controls.Add( this.label1 );
			this.Name = "DuplicateFoundForm";
			this.Text = "Duplicate player found";
			this.ResumeLayout( false );
		}

		#endregion

		private void KeepAButton_Click( object sender, System.EventArgs e )
		{
			newNotes = notesA;
			Close();
		}

		private void KeepBButton_Click( object sender, System.EventArgs e )
		{
			newNotes = notesB;
			Close();
		}

		private void CombineButton_Click( object sender, System.EventArgs e )
		{
			// Read when the button is clicked, so any edits the user made in the combined box are
			// kept.
			newNotes = CombinedNotes.Text;
			Close();
		}
	}
}
