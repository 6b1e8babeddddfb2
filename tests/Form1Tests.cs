/*
 * Tests drive a real Form1 by finding its controls by name, typing into text boxes and clicking
 * buttons. Input files go to a temporary folder, and xUnit makes a new folder and window for each
 * test. A modal dialog blocks the click that opened it, so Run answers dialogs from a timer that
 * fires inside their message loop and records each one it sees. Parallel runs are turned off
 * because Run scans every open form in the process and could pick up another test's windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace NoteMaster
{
	/// <summary>
	/// Drives the main window as Main makes it; modal windows are answered by a timer.
	/// </summary>
	public class Form1Tests : IDisposable
	{
		private string folder = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
		private Form1 form = new Form1();
		private string results;

		public Form1Tests()
		{
			Directory.CreateDirectory( folder );
			results = Path.Combine( folder, "results.txt" );
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete( folder, true );
		}

		private string Write( string name, string text )
		{
			string path = Path.Combine( folder, name );
			File.WriteAllText( path, text );
			return path;
		}

		/// <summary>
		/// Writes files A and B, points the window at them and presses Calculate.
		/// </summary>
		private void Calculate( string a, string b )
		{
			Get( "NoteFileA" ).Text = Write( "a.txt", a );
			Get( "NoteFileB" ).Text = Write( "b.txt", b );
			Click( "CalculateButton" );
		}

		private Control Get( string name )
		{
			// The string indexer searches only direct children, so a control nested in a container
			// would come back null.
			return form.Controls[name];
		}

		private void Click( string name )
		{
			((Button)Get( name )).PerformClick();
		}

		/// <summary>
		/// Runs click while a timer hands each modal window it opens to the next answer, and returns
		/// each window's caption and message.
		/// </summary>
		private static List<string> Run( Action click, params Action<Form>[] answers )
		{
			List<string> shown = new List<string>();
			Form last = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			// Fires on the UI thread inside the nested message loop of the modal window that click
			// opened, and handles at most one new window per tick.
			timer.Tick += delegate
			{
				foreach ( Form f in Application.OpenForms )
				{
					// Skipping the last handled window keeps a window that is still closing from
					// being answered twice; hidden windows are ignored until shown.
					if ( f is Form1 || f == last || !f.Visible )
						continue;
					last = f;
					// A window with a nonpublic msgbox_text field records its caption and message,
					// as in ": File does not exist: path"; other windows record only their
					// caption, as in "Duplicate player found: ".
					FieldInfo text = f.GetType().GetField( "msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance );
					shown.Add( f.Text + ": " + ( text == null ? "" : text.GetValue( f ) ) );
					// Windows beyond the given answers are closed but still counted, so the
					// assertion below fails on any unexpected dialog.
					if ( shown.Count <= answers.Length )
						answers[shown.Count - 1]( f );
					else
						f.Close();
					return;
				}
			};
			timer.Start();
			click();
			timer.Dispose();
			Assert.Equal( answers.Length, shown.Count );
			return shown;
		}

		private static void Press( Form f, string text )
		{
			foreach ( Control c in f.Controls )
			{
				// Mnemonic ampersands are dropped so "&Yes" matches "Yes"; with no matching button
				// the window is simply closed.
				if ( c is Button && c.Text.Replace( "&", "" ) == text )
				{
					((Button)c).PerformClick();
					return;
				}
			}
			f.Close();
		}

		[Fact]
		public void StartShowsDefaults()
		{
			Assert.Equal( @"C:\Program Files\PokerStars\Notes.txt", Get( "NoteFileA" ).Text );
			Assert.Equal( @"C:\Program Files\PokerStars\Notes2.txt", Get( "NoteFileB" ).Text );
			Assert.Equal( @"C:\Program Files\PokerStars\Notes3.txt", Get( "NewResultsFile" ).Text );
			Assert.True( ((RadioButton)Get( "radioButton3" )).Checked );
			Assert.True( ((CheckBox)Get( "checkBox1" )).Checked );
			Assert.True( ((CheckBox)Get( "IngoreB" )).Checked );
		}

		[Fact]
		public void BrowsePutsPickedFileInItsBox()
		{
			string path = Write( "picked.txt", "" );
			// The file dialog's name box is filled by setting every combo box in its control tree,
			// and then the dialog is accepted.
			Run( () => Click( "BrowseButtonA" ), f =>
			{
				foreach ( Control c in AllControls( f ) )
					if ( c is ComboBox )
						c.Text = path;
				((Button)f.AcceptButton).PerformClick();
			} );
			Assert.Equal( path, Get( "NoteFileA" ).Text );
		}

		private static IEnumerable<Control> AllControls( Control parent )
		{
			foreach ( Control c in parent.Controls )
			{
				yield return c;
				foreach ( Control child in AllControls( c ) )
					yield return child;
			}
		}

		[Fact]
		public void OutputOptionEnablesNewFileBox()
		{
			((RadioButton)Get( "radioButton1" )).PerformClick();
			Assert.False( Get( "NewResultsFile" ).Enabled );
			Assert.False( Get( "NewResultsBrowseButton" ).Enabled );
			((RadioButton)Get( "radioButton3" )).PerformClick();
			Assert.True( Get( "NewResultsFile" ).Enabled );
			Assert.True( Get( "NewResultsBrowseButton" ).Enabled );
		}

		[Fact]
		public void CalculateCountsPlayersAndDuplicates()
		{
			// Each file repeats one player, x in A and z in B, and the expected counts of 2 and 3
			// pin down how repeats are counted in each file.
			Calculate( "[username=x]\r\nhi\r\n[username=y]\r\nyo\r\n[username=x]\r\nho\r\n",
				"[username=x]\r\nhi\r\n[username=z]\r\nzz\r\n[username=z]\r\nzz\r\n" );
			Assert.Equal( "2", Get( "NoteFileACount" ).Text );
			Assert.Equal( "3", Get( "NoteFileBCount" ).Text );
			Assert.Equal( "1", Get( "dupText" ).Text );

			string missing = Path.Combine( folder, "missing.txt" );
			Get( "NoteFileA" ).Text = missing;
			// With A missing, exactly one message box is expected, and both counts fall back to 0.
			List<string> shown = Run( () => Click( "CalculateButton" ), f => Press( f, "OK" ) );
			Assert.Equal( ": File does not exist: " + missing, shown[0] );
			Assert.Equal( "0", Get( "NoteFileACount" ).Text );
			Assert.Equal( "0", Get( "NoteFileBCount" ).Text );
		}

		[Fact]
		public void CalculateResetsDuplicateCount()
		{
			Calculate( "[username=x]\r\nhi\r\n[username=x]\r\nho\r\n", "[username=x]\r\nhi\r\n" );
			Assert.Equal( "1", Get( "dupText" ).Text );

			Get( "NoteFileA" ).Text = Write( "a2.txt", "[username=x]\r\nhi\r\n" );
			// A second Calculate with no repeats must bring the duplicate count back to 0 instead
			// of adding to it.
			Click( "CalculateButton" );
			Assert.Equal( "0", Get( "dupText" ).Text );
		}

		[Fact]
		public void NameEndingInBracketMatchesInBothFiles()
		{
			Get( "NewResultsFile" ).Text = results;
			Calculate( "[username=bob]]\r\nnit\r\n", "[username=bob]]\r\nfish\r\n" );

			// Keep B replacing the note, with no player added, shows that the name ending in a
			// bracket matched in both files.
			Run( () => Click( "CombineButton" ), f => Press( f, "Keep B" ) );
			Assert.Equal( new string[] { "[username=bob]]", "fish" }, File.ReadAllLines( results ) );
			Assert.Equal( "0", Get( "PlayersAddTotal" ).Text );
		}

		[Fact]
		public void CombineMergesBIntoNewFile()
		{
			Get( "NewResultsFile" ).Text = results;
			Get( "PreceedText" ).Text = "Bob:";
			Calculate( "[username=x]\r\nsame\r\n[username=y]\r\nlong fish note\r\n[username=z]\r\nnit\r\n",
				"[username=x]\r\nsame\r\n[username=y]\r\nfish\r\n[username=z]\r\ndonk\r\n[username=w]\r\nnew\r\n" );

			// The written notes show that the single dialog was for z. x's notes are equal, and y
			// keeps A's "long fish note", which contains B's "fish". w is new and gets the prefix
			// without a dialog.
			List<string> shown = Run( () => Click( "CombineButton" ), f => Press( f, "Keep B" ) );
			Assert.Equal( "Duplicate player found: ", shown[0] );
			Assert.Equal( new string[] { "[username=x]", "same", "[username=y]", "long fish note",
				"[username=z]", "Bob: donk", "[username=w]", "Bob: new" }, File.ReadAllLines( results ) );
			Assert.Equal( "4", Get( "TotalCount" ).Text );
			Assert.Equal( "1", Get( "PlayersAddTotal" ).Text );
			Assert.Equal( "1", Get( "PlayersUpdatedTotal" ).Text );

			// Reading the results back as A checks that the written file parses to four players.
			Get( "NoteFileA" ).Text = results;
			Click( "CalculateButton" );
			Assert.Equal( "4", Get( "NoteFileACount" ).Text );

			// A path inside a folder that does not exist makes the write fail, and the failure is
			// reported in a message box.
			string lost = Path.Combine( folder, "missing", "results.txt" );
			Get( "NewResultsFile" ).Text = lost;
			shown = Run( () => Click( "CombineButton" ), f => Press( f, "OK" ) );
			Assert.StartsWith( ": Could not write the results to " + lost, shown[0] );
		}

		[Fact]
		public void CombineReplacingAAsksBeforeOverwriting()
		{
			((RadioButton)Get( "radioButton1" )).PerformClick();
			Calculate( "[username=x]\r\nnit\r\n", "[username=w]\r\nnew\r\n" );
			string a = Get( "NoteFileA" ).Text;
			List<string> shown = Run( () => Click( "CombineButton" ), f => Press( f, "No" ) );
			Assert.StartsWith( "Warning! Settings Not saved: You are about to overwrite the file: " + a, shown[0] );
			Assert.Equal( "[username=x]\r\nnit\r\n", File.ReadAllText( a ) );

			// Recalculated before the second Combine, which after Yes writes B's new player into
			// A.
			Click( "CalculateButton" );
			Run( () => Click( "CombineButton" ), f => Press( f, "Yes" ) );
			Assert.Equal( new string[] { "[username=x]", "nit", "[username=w]", "new" }, File.ReadAllLines( a ) );
		}

		[Fact]
		public void CombineBeforeCalculateWritesNothing()
		{
			Get( "NewResultsFile" ).Text = results;
			// Calculate has not run, so the zero counts stop Combine before any file is written.
			List<string> shown = Run( () => Click( "CombineButton" ), f => Press( f, "OK" ) );
			Assert.StartsWith( ": Zero players in one of your two files.", shown[0] );
			Assert.False( File.Exists( results ) );
		}

		[Fact]
		public void MergeDialogAnswers()
		{
			// The prefix "Pre:" appears in B's result and in the combined text; closing without a
			// button keeps A's notes.
			Assert.Equal( "a", Merge( f => Press( f, "Keep A" ) ) );
			Assert.Equal( "Pre: b", Merge( f => Press( f, "Keep B" ) ) );
			Assert.Equal( "a", Merge( f => f.Close() ) );

			string start = null;
			Assert.Equal( "edited", Merge( f =>
			{
				start = f.Controls["CombinedNotes"].Text;
				f.Controls["CombinedNotes"].Text = "edited";
				Press( f, "Combine" );
			} ) );
			Assert.Equal( "a Pre: b", start );
		}

		private static string Merge( Action<Form> answer )
		{
			DuplicateFoundForm dup = new DuplicateFoundForm( "a", "b", "bob", "Pre:" );
			// ShowDialog blocks until the answer closes the dialog, and only then is the result
			// read.
			Run( () => dup.ShowDialog(), answer );
			return dup.GetNewNotes();
		}

		[Fact]
		public void HelpShowsQuickHelp()
		{
			List<string> shown = Run( () => Click( "HelpButton" ), f => Press( f, "OK" ) );
			Assert.StartsWith( "Quick Help: For complete details", shown[0] );
		}
	}
}
