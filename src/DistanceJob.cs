/// <summary>
/// Measures progress by the distance flown in the current run, read from GameState; never
/// auto-completes.
/// </summary>
public class DistanceJob : IJob {
    public DistanceJob() {

    }

    public string getTypeString(){
        return "distance";
    }
    
    public float getGameProgress() {
        return GameState.distance;
    }

    public bool canAutoComplete() {
        return false;
    }
}
