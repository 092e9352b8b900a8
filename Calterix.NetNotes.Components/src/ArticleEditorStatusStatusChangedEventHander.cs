namespace Calterix.NetNotes.Components
{
	/// <summary>
	/// Reports the progress of an article save.
	/// </summary>
	public delegate void ArticleEditorStatusStatusChangedEventHander(object sender, ArticleEditorStatusChangedEventArgs e);
}
