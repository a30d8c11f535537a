/// <summary>
/// Measures progress by coins collected this run, truncated to a whole number before any
/// multiplier; never auto-completes.
/// </summary>
public class CreditJob : IJob {
    public CreditJob() {

    }

    public string getTypeString(){
        return "credits";
    }

    public float getGameProgress() {
        return GameState.getCoins();
    }

    public bool canAutoComplete() {
        return false;
    }
}
