/// <summary>
/// Reports a fixed progress of 1 whatever happened in the run; never auto-completes.
/// </summary>
public class TrivialJob : IJob {
    public TrivialJob() {

    }

    public string getTypeString(){
        return "trivial";
    }

    public float getGameProgress() {
        return 1;
    }

    public bool canAutoComplete() {
        return false;
    }
}
