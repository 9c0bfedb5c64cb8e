/// <summary>
/// Plain serializable data holders for online games: OnlineGame carries one game's player ids,
/// dates, opponent details and state flags; OnlineGameList wraps an array of them;
/// GameUpdateInformation groups several such lists with an int array and a total game count.
/// </summary>
[System.Serializable]
public class OnlineGame {
	public int m_gameID;
	public int m_playerOneID;
	public int m_playerTwoID;
	public int m_winnerID;
	public int m_towerHeight;
	public string m_dateCreated ;
	public string m_dateLastMove ;
	public string m_opponentName ;
	public string m_opponentDisplayName ;
	public string m_opponentRank ;
	public int m_opponentRankValue ;
	public int m_opponentWins ;
	public int m_opponentLosses ;
	public bool m_towerCollapsed;
	public bool m_newChallengeGame;
	public bool m_newRandomGame;
	public bool m_userTwoNeedsNotification;
	public int m_secsSinceLastPlayed;
}

[System.Serializable]
public class OnlineGameList {
	public OnlineGame[] m_games;
}

[System.Serializable]
public class GameUpdateInformation {
	public int m_totalNumberGames;
	public int[] m_numberGames;
	public OnlineGameList[] m_gamesList;
}
