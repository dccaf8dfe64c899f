/// <summary>
/// Receives a language choice as an integer index through SelectLanguage.
/// </summary>
public interface IObserver
{
	void SelectLanguage(int languageIndex);
}
