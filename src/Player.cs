/*
 * One parsed note entry: a player name, its notes text and a flag set false.
 */
namespace NoteMaster
{
	public class Player
	{
		public Player(string name, string notes)
		{
			m_PlayerName = name;
			m_PlayerNotes = notes;

			m_IsEqual = false;
		
		}

		public string m_PlayerName;
		public string m_PlayerNotes;

		public bool m_IsEqual;

	}

}
