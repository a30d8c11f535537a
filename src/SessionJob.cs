/// <summary>
/// Reports a fixed progress of 1 whenever asked; never auto-completes.
/// </summary>
public class SessionJob : IJob {
    public SessionJob() {

    }

    public string getTypeString(){
        return "session";
    }

    public float getGameProgress() {
        return 1;
    }

    public bool canAutoComplete() {
        return false;
    }
}
