/// <summary>
/// Contract for a job: its type name, game progress and auto-completion.
/// </summary>
public interface IJob
{
	string getTypeString();
	float getGameProgress();
	bool canAutoComplete();
}
