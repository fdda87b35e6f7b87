// One place of a high-score list (HighScoreManagerScript).
public class HighScoreItemScript {
	public string rankName;
	public string rankScore;
	public int rankNumber;
	public int score;
}
