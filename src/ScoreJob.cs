/// <summary>
/// Measures progress by the current run's score, truncated to an integer; never auto-completes.
/// </summary>
public class ScoreJob : IJob {
    public ScoreJob() {

    }

    public string getTypeString(){
        return "score";
    }

    public float getGameProgress() {
        return GameState.getScore();
    }

    public bool canAutoComplete() {
        return false;
    }
}
