/// <summary>
/// Measures progress by the current sector index, which reset sets to -1; never auto-completes.
/// </summary>
public class SectorJob : IJob {
    public SectorJob() {

    }

    public string getTypeString() {
        return "sector";
    }
    
    public float getGameProgress() {
        return GameState.sector;
    }

    public bool canAutoComplete() {
        return false;
    }
}
