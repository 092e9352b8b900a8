/*
 * Handler signature for the editor's ReadyStateChanged event, which passes each new ready state.
 */
using System;

namespace Calterix.Framework.Html
{
	public delegate void ReadyStateChangedHandler(object sender, ReadyStateChangedEventArgs e);
}
