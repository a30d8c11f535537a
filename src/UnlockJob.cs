/// <summary>
/// Progress is 1 when the current player has the named unlock and 0 otherwise. The name also serves
/// as its type string, and the job never auto-completes.
/// </summary>
public class UnlockJob : IJob {
    string unlockName;

    public UnlockJob(string name) {
        unlockName = name;
    }

    public string getTypeString(){
        return unlockName;
    }

    public float getGameProgress() {
        return Player.getCurrent().checkUnlock(unlockName) ? 1 : 0;
    }

    public bool canAutoComplete() {
        return false;
    }
}
