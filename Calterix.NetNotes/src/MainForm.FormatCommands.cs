/*
 * Builds every formatting command of the main form and registers it in the command manager reached
 * through NetNotesConfigurationSettings, so toolbar buttons and menu items fire their work through
 * that shared registry. Eight text-style and paragraph commands each pair their own execute
 * handler with their own status-updated handler and get a single toolbar button as invoker.
 * Thirty-two colour commands, sixteen for foreground and sixteen for background, share one execute
 * handler per group, pass no status handler, and carry their colour in Tag. Every command is added
 * to the collection first and then looked up by its name string to attach invokers.
 */
namespace Calterix.NetNotes {
    public partial class MainForm : System.Windows.Forms.Form {
        /// <summary>
        /// Reads the toolbar-button, menu-item and button fields at the moment it runs, so it must
        /// be called after those controls are created; whatever reference a field holds at that
        /// time is what goes into the invoker list. Each call adds all forty commands again under
        /// the same names, so it is meant to run once per form.
        /// </summary>
        private void CreateFormatCommands()
        {
            // FormatBold
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Calterix.Framework.WinForms.Command("FormatBold", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFormatBoldCommand), new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFormatBoldCommand)));
            // The indexer finds the command by the exact string passed to its constructor on the
            // line above, so the two literals must change together; editing only one makes this
            // lookup miss the command just added.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBold"].Invokers.Add(_boldToolBarButton);

            // FormatItalic
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Calterix.Framework.WinForms.Command("FormatItalic", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFormatItalicCommand), new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFormatItalicCommand)));
            // Italic follows the same shape as Bold: its own execute handler, its own status
            // handler and one toolbar button, with no menu item attached in this method.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatItalic"].Invokers.Add(_italicToolBarButton);

            // FormatUnderline
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Calterix.Framework.WinForms.Command("FormatUnderline", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFormatUnderlineCommand), new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFormatUnderlineCommand)));
            // Underline is registered the same way; the only invoker wired here is the toolbar
            // button, so any menu entry for it would have to be attached elsewhere.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatUnderline"].Invokers.Add(_underlineToolBarButton);

            // FormatAlignLeft
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Calterix.Framework.WinForms.Command("FormatAlignLeft", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFormatAlignLeftCommand), new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFormatAlignLeftCommand)));
            // Left, centre and right alignment are three independent commands with separate status
            // handlers; nothing in this method groups them, so keeping only one of them shown as
            // active depends on their handlers.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatAlignLeft"].Invokers.Add(_alignLeftToolBarButton);

            // FormatAlignCenter
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Calterix.Framework.WinForms.Command("FormatAlignCenter", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFormatAlignCenterCommand), new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFormatAlignCenterCommand)));
            // Centre alignment, second of the three alignment commands; its name must differ from
            // the other two because lookups are by name.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatAlignCenter"].Invokers.Add(_alignCenterToolBarButton);

            // FormatAlignRight
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Calterix.Framework.WinForms.Command("FormatAlignRight", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFormatAlignRightCommand), new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFormatAlignRightCommand)));
            // Right alignment completes the alignment set; the toolbar button is its only invoker
            // here.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatAlignRight"].Invokers.Add(_alignRightToolBarButton);

            // FormatBullet
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Calterix.Framework.WinForms.Command("FormatBullet", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFormatBulletCommand), new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFormatBulletCommand)));
            // The bullet command gets its own status handler like the style commands, unlike the
            // colour commands below, which pass null for that argument.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBullet"].Invokers.Add(_bulletToolBarButton);

            // FormatNumbering
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(new Calterix.Framework.WinForms.Command("FormatNumbering", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFormatNumberingCommand), new Calterix.Framework.WinForms.Command.CommandStatusUpdatedEventHandler(UpdateFormatNumberingCommand)));
            // Numbering is the last command that receives a status handler; from here on every
            // command is a colour command with a null status handler.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatNumbering"].Invokers.Add(_numberingToolBarButton);


            // FormatForeColorBlack
            System.Drawing.Color ForeColorBlack = System.Drawing.Color.Black;
            // Null is passed as the status-updated handler, so the manager receives no status
            // callback for this command. ExecuteFomatForeColorCommand is the execute handler of
            // all sixteen foreground commands, spelling included, and it must exist with exactly
            // that name for this to compile.
            Calterix.Framework.WinForms.Command fcBlackCommand = new Calterix.Framework.WinForms.Command("FormatForeColorBlack", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag is the only per-command data set here and the only thing that sets this command
            // apart from the other fifteen built with the same handler; Color is a value type, so
            // Tag holds a copy of Color.Black, not a link to the local.
            fcBlackCommand.Tag = ForeColorBlack;
            // Added before the two lookups below, which fetch it back by the key
            // "FormatForeColorBlack".
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcBlackCommand);
            // The menu item is one of two invokers; both point at the same command object, so menu
            // and button run the same handler with the same Tag.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorBlack"].Invokers.Add(_mnuFormatForeColorBlack);
            // The second invoker is the button; the order of these two Add calls only sets the
            // order in the invoker list.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorBlack"].Invokers.Add(_btnFormatForeColorBlack);
            // FormatForeColorBlue
            System.Drawing.Color ForeColorBlue = System.Drawing.Color.Blue;
            // Same handler and null status handler as black; only the key and the Tag value
            // differ.
            Calterix.Framework.WinForms.Command fcBueCommand = new Calterix.Framework.WinForms.Command("FormatForeColorBlue", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag receives Color.Blue; the local ForeColorBlue exists only to feed this line.
            fcBueCommand.Tag = ForeColorBlue;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcBueCommand);
            // Menu and button for blue are attached under "FormatForeColorBlue", matching the
            // constructor literal.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorBlue"].Invokers.Add(_mnuFormatForeColorBlue);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorBlue"].Invokers.Add(_btnFormatForeColorBlue);
            // FormatForeColorBrightGreen
            System.Drawing.Color ForeColorBrightGreen = System.Drawing.Color.LimeGreen;
            // The key here is "FormatForeBrightGreen", without the word Color, so any lookup of
            // this command by name elsewhere must use that exact string; the two lookups below
            // already do.
            Calterix.Framework.WinForms.Command fcBrightGreenCommand = new Calterix.Framework.WinForms.Command("FormatForeBrightGreen", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // The label bright green maps to the library colour LimeGreen, so Tag holds
            // Color.LimeGreen, not Color.Green, which the green command uses.
            fcBrightGreenCommand.Tag = ForeColorBrightGreen;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcBrightGreenCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeBrightGreen"].Invokers.Add(_mnuFormatForeColorBrightGreen);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeBrightGreen"].Invokers.Add(_btnFormatForeColorBrightGreen);
            // FormatForeColorDarkBlue
            System.Drawing.Color ForeColorDarkBlue = System.Drawing.Color.DarkBlue;
            // Key "FormatForeDarkBlue" also omits Color; it stays distinct from
            // "FormatForeColorBlue", so both blue commands can coexist in the collection.
            Calterix.Framework.WinForms.Command fcDarkBlueCommand = new Calterix.Framework.WinForms.Command("FormatForeDarkBlue", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag holds Color.DarkBlue, the darker of the two blues offered in the foreground set.
            fcDarkBlueCommand.Tag = ForeColorDarkBlue;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcDarkBlueCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeDarkBlue"].Invokers.Add(_mnuFormatForeColorDarkBlue);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeDarkBlue"].Invokers.Add(_btnFormatForeColorDarkBlue);
            // FormatForeColorDarkRed
            System.Drawing.Color ForeColorDarkRed = System.Drawing.Color.Maroon;
            // Key "FormatForeDarkRed"; lookups below match it exactly.
            Calterix.Framework.WinForms.Command fcDarkRedCommand = new Calterix.Framework.WinForms.Command("FormatForeDarkRed", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Dark red is realised as Color.Maroon, the library's dark red, so a handler reading
            // Tag sees Maroon, not a colour named DarkRed.
            fcDarkRedCommand.Tag = ForeColorDarkRed;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcDarkRedCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeDarkRed"].Invokers.Add(_mnuFormatForeColorDarkRed);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeDarkRed"].Invokers.Add(_btnFormatForeColorDarkRed);
            // FormatForeColorDarkYellow
            System.Drawing.Color ForeColorDarkYellow = System.Drawing.Color.Olive;
            // Key "FormatForeDarkYellow", again without Color, must match the two lookups that
            // follow.
            Calterix.Framework.WinForms.Command fcDarkYellowCommand = new Calterix.Framework.WinForms.Command("FormatForeDarkYellow", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Dark yellow is realised as Color.Olive; there is no separate library colour by the
            // label's name used here.
            fcDarkYellowCommand.Tag = ForeColorDarkYellow;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcDarkYellowCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeDarkYellow"].Invokers.Add(_mnuFormatForeColorDarkYellow);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeDarkYellow"].Invokers.Add(_btnFormatForeColorDarkYellow);
            // FormatForeColorGray
            System.Drawing.Color ForeColorGray = System.Drawing.Color.Gray;
            // Gray returns to the "FormatForeColor" prefix, so both key patterns appear side by
            // side in this set.
            Calterix.Framework.WinForms.Command fcGrayCommand = new Calterix.Framework.WinForms.Command("FormatForeColorGray", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag holds Color.Gray, the darker of the two greys; light grey follows below.
            fcGrayCommand.Tag = ForeColorGray;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcGrayCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorGray"].Invokers.Add(_mnuFormatForeColorGray);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorGray"].Invokers.Add(_btnFormatForeColorGray);
            // FormatForeColorGreen
            System.Drawing.Color ForeColorGreen = System.Drawing.Color.Green;
            // Green uses the plain library Green, distinct from LimeGreen under the bright green
            // command above.
            Calterix.Framework.WinForms.Command fcGreenCommand = new Calterix.Framework.WinForms.Command("FormatForeColorGreen", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag holds Color.Green; together with 56 this gives two greens in the foreground set.
            fcGreenCommand.Tag = ForeColorGreen;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcGreenCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorGreen"].Invokers.Add(_mnuFormatForeColorGreen);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorGreen"].Invokers.Add(_btnFormatForeColorGreen);
            // FormatForeColorLightGray
            System.Drawing.Color ForeColorLightGray = System.Drawing.Color.LightGray;
            // LightGray keeps the "FormatForeColor" prefix and its key matches the lookups at 100
            // and 101.
            Calterix.Framework.WinForms.Command fcLightGrayCommand = new Calterix.Framework.WinForms.Command("FormatForeColorLightGray", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag holds Color.LightGray, the lighter grey.
            fcLightGrayCommand.Tag = ForeColorLightGray;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcLightGrayCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorLightGray"].Invokers.Add(_mnuFormatForeColorLightGray);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorLightGray"].Invokers.Add(_btnFormatForeColorLightGray);
            // FormatForeColorPink
            System.Drawing.Color ForeColorPink = System.Drawing.Color.Fuchsia;
            // Key "FormatForePink" omits Color and must match the lookups at 107 and 108.
            Calterix.Framework.WinForms.Command fcPinkCommand = new Calterix.Framework.WinForms.Command("FormatForePink", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Pink is realised as Color.Fuchsia, so Tag holds Fuchsia, not the library colour
            // named Pink.
            fcPinkCommand.Tag = ForeColorPink;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcPinkCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForePink"].Invokers.Add(_mnuFormatForeColorPink);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForePink"].Invokers.Add(_btnFormatForeColorPink);
            // FormatForeColorRed
            System.Drawing.Color ForeColorRed = System.Drawing.Color.Red;
            // Red uses the "FormatForeColor" prefix and the plain library Red.
            Calterix.Framework.WinForms.Command fcRedCommand = new Calterix.Framework.WinForms.Command("FormatForeColorRed", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag holds Color.Red, separate from Maroon under the dark red command.
            fcRedCommand.Tag = ForeColorRed;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcRedCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorRed"].Invokers.Add(_mnuFormatForeColorRed);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorRed"].Invokers.Add(_btnFormatForeColorRed);
            // FormatForeColorTeal
            System.Drawing.Color ForeColorTeal = System.Drawing.Color.Teal;
            // Key "FormatForeTeal" omits Color; its two lookups repeat that exact literal.
            Calterix.Framework.WinForms.Command fcTealCommand = new Calterix.Framework.WinForms.Command("FormatForeTeal", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag holds Color.Teal, used as its own library colour here.
            fcTealCommand.Tag = ForeColorTeal;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcTealCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeTeal"].Invokers.Add(_mnuFormatForeColorTeal);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeTeal"].Invokers.Add(_btnFormatForeColorTeal);
            // FormatForeColorTurquoise
            System.Drawing.Color ForeColorTurquoise = System.Drawing.Color.Aqua;
            // Key "FormatForeTurquoise" omits Color and must match both lookups below.
            Calterix.Framework.WinForms.Command fcTurquoiseCommand = new Calterix.Framework.WinForms.Command("FormatForeTurquoise", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Turquoise is realised as Color.Aqua, so Tag holds Aqua, not the library colour named
            // Turquoise.
            fcTurquoiseCommand.Tag = ForeColorTurquoise;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcTurquoiseCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeTurquoise"].Invokers.Add(_mnuFormatForeColorTurquoise);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeTurquoise"].Invokers.Add(_btnFormatForeColorTurquoise);
            // FormatForeColorViolet
            System.Drawing.Color ForeColorViolet = System.Drawing.Color.Purple;
            // Key "FormatForeViolet" omits Color and must match both lookups below.
            Calterix.Framework.WinForms.Command fcVioletCommand = new Calterix.Framework.WinForms.Command("FormatForeViolet", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Violet is realised as Color.Purple, so Tag holds Purple, not the library colour
            // named Violet.
            fcVioletCommand.Tag = ForeColorViolet;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcVioletCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeViolet"].Invokers.Add(_mnuFormatForeColorViolet);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeViolet"].Invokers.Add(_btnFormatForeColorViolet);
            // FormatForeColorWhite
            System.Drawing.Color ForeColorWhite = System.Drawing.Color.White;
            // White uses the "FormatForeColor" prefix and the plain library White.
            Calterix.Framework.WinForms.Command fcWhiteCommand = new Calterix.Framework.WinForms.Command("FormatForeColorWhite", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag holds Color.White; like every foreground command here, the colour applied comes
            // from Tag, since the handler is shared.
            fcWhiteCommand.Tag = ForeColorWhite;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcWhiteCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorWhite"].Invokers.Add(_mnuFormatForeColorWhite);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorWhite"].Invokers.Add(_btnFormatForeColorWhite);
            // FormatForeColorYellow
            System.Drawing.Color ForeColorYellow = System.Drawing.Color.Yellow;
            // Yellow is the last of the sixteen foreground commands, keyed
            // "FormatForeColorYellow".
            Calterix.Framework.WinForms.Command fcYellowCommand = new Calterix.Framework.WinForms.Command("FormatForeColorYellow", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatForeColorCommand), null);
            // Tag holds Color.Yellow, distinct from Olive under the dark yellow command.
            fcYellowCommand.Tag = ForeColorYellow;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(fcYellowCommand);
            // The menu item and button for yellow are the last foreground invokers wired here.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorYellow"].Invokers.Add(_mnuFormatForeColorYellow);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatForeColorYellow"].Invokers.Add(_btnFormatForeColorYellow);

            // FormatBackColorBlack
            System.Drawing.Color BackColorBlack = System.Drawing.Color.Black;
            // The background set starts here with its own shared handler,
            // ExecuteFomatBackColorCommand, and again a null status handler; the "FormatBack"
            // prefix keeps every key distinct from its foreground counterpart, so black appears
            // twice under two names.
            Calterix.Framework.WinForms.Command bcBlackCommand = new Calterix.Framework.WinForms.Command("FormatBackColorBlack", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Black, the same value as the foreground black command; the command's
            // handler, not its Tag, decides whether foreground or background is set.
            bcBlackCommand.Tag = BackColorBlack;
            // Added before lookup, as in the foreground set.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcBlackCommand);
            // Background commands also get two invokers each, a menu item and a button.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorBlack"].Invokers.Add(_mnuFormatBackColorBlack);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorBlack"].Invokers.Add(_btnFormatBackColorBlack);
            // FormatBackColorBlue
            System.Drawing.Color BackBlue = System.Drawing.Color.Blue;
            // Key "FormatBackColorBlue" and the blue Tag below follow the foreground pattern with
            // the background handler.
            Calterix.Framework.WinForms.Command bcBlueCommand = new Calterix.Framework.WinForms.Command("FormatBackColorBlue", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Blue, taken from the local BackBlue.
            bcBlueCommand.Tag = BackBlue;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcBlueCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorBlue"].Invokers.Add(_mnuFormatBackColorBlue);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorBlue"].Invokers.Add(_btnFormatBackColorBlue);
            // FormatBackColorBrightGreen
            System.Drawing.Color BackColorBrightGreen = System.Drawing.Color.LimeGreen;
            // Key "FormatBackBrightGreen" omits Color, mirroring "FormatForeBrightGreen"; lookups
            // by name must use this exact form.
            Calterix.Framework.WinForms.Command bcBrightGreenCommand = new Calterix.Framework.WinForms.Command("FormatBackBrightGreen", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.LimeGreen, the same mapping as the foreground bright green.
            bcBrightGreenCommand.Tag = BackColorBrightGreen;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcBrightGreenCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackBrightGreen"].Invokers.Add(_mnuFormatBackColorBrightGreen);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackBrightGreen"].Invokers.Add(_btnFormatBackColorBrightGreen);
            // FormatBackColorDarkBlue
            System.Drawing.Color BackColorDarkBlue = System.Drawing.Color.DarkBlue;
            // Key "FormatBackDarkBlue" omits Color and matches its two lookups.
            Calterix.Framework.WinForms.Command bcDarkBlueCommand = new Calterix.Framework.WinForms.Command("FormatBackDarkBlue", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.DarkBlue.
            bcDarkBlueCommand.Tag = BackColorDarkBlue;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcDarkBlueCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackDarkBlue"].Invokers.Add(_mnuFormatBackColorDarkBlue);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackDarkBlue"].Invokers.Add(_btnFormatBackColorDarkBlue);
            // FormatBackColorDarkRed
            System.Drawing.Color BackColorDarkRed = System.Drawing.Color.Maroon;
            // Key "FormatBackDarkRed" omits Color; the colour is Maroon as in the foreground set.
            Calterix.Framework.WinForms.Command bcDarkRedCommand = new Calterix.Framework.WinForms.Command("FormatBackDarkRed", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Maroon.
            bcDarkRedCommand.Tag = BackColorDarkRed;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcDarkRedCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackDarkRed"].Invokers.Add(_mnuFormatBackColorDarkRed);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackDarkRed"].Invokers.Add(_btnFormatBackColorDarkRed);
            // FormatBackColorDarkYellow
            System.Drawing.Color BackColorDarkYellow = System.Drawing.Color.Olive;
            // Key "FormatBackDarkYellow" omits Color and matches the lookups at 192 and 193.
            Calterix.Framework.WinForms.Command bcDarkYellowCommand = new Calterix.Framework.WinForms.Command("FormatBackDarkYellow", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Olive, the same mapping as the foreground dark yellow.
            bcDarkYellowCommand.Tag = BackColorDarkYellow;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcDarkYellowCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackDarkYellow"].Invokers.Add(_mnuFormatBackColorDarkYellow);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackDarkYellow"].Invokers.Add(_btnFormatBackColorDarkYellow);
            // FormatBackColorGray
            System.Drawing.Color BackColorGray = System.Drawing.Color.Gray;
            // Gray uses the "FormatBackColor" prefix.
            Calterix.Framework.WinForms.Command bcGrayCommand = new Calterix.Framework.WinForms.Command("FormatBackColorGray", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Gray.
            bcGrayCommand.Tag = BackColorGray;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcGrayCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorGray"].Invokers.Add(_mnuFormatBackColorGray);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorGray"].Invokers.Add(_btnFormatBackColorGray);
            // FormatBackColorGreen
            System.Drawing.Color BackColorGreen = System.Drawing.Color.Green;
            // Green uses the "FormatBackColor" prefix and plain Green.
            Calterix.Framework.WinForms.Command bcGreenCommand = new Calterix.Framework.WinForms.Command("FormatBackColorGreen", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Green.
            bcGreenCommand.Tag = BackColorGreen;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcGreenCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorGreen"].Invokers.Add(_mnuFormatBackColorGreen);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorGreen"].Invokers.Add(_btnFormatBackColorGreen);
            // FormatBackColorLightGray
            System.Drawing.Color BackColorLightGray = System.Drawing.Color.LightGray;
            // LightGray uses the "FormatBackColor" prefix; its key matches the lookups at 213 and
            // 214.
            Calterix.Framework.WinForms.Command bcLightGrayCommand = new Calterix.Framework.WinForms.Command("FormatBackColorLightGray", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.LightGray.
            bcLightGrayCommand.Tag = BackColorLightGray;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcLightGrayCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorLightGray"].Invokers.Add(_mnuFormatBackColorLightGray);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorLightGray"].Invokers.Add(_btnFormatBackColorLightGray);
            // FormatBackColorPink
            System.Drawing.Color BackColorPink = System.Drawing.Color.Fuchsia;
            // Key "FormatBackPink" omits Color; the colour is Fuchsia as in the foreground set.
            Calterix.Framework.WinForms.Command bcPinkCommand = new Calterix.Framework.WinForms.Command("FormatBackPink", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Fuchsia.
            bcPinkCommand.Tag = BackColorPink;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcPinkCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackPink"].Invokers.Add(_mnuFormatBackColorPink);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackPink"].Invokers.Add(_btnFormatBackColorPink);
            // FormatBackColorRed
            System.Drawing.Color BackColorRed = System.Drawing.Color.Red;
            // Red uses the "FormatBackColor" prefix and plain Red.
            Calterix.Framework.WinForms.Command bcRedCommand = new Calterix.Framework.WinForms.Command("FormatBackColorRed", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Red.
            bcRedCommand.Tag = BackColorRed;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcRedCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorRed"].Invokers.Add(_mnuFormatBackColorRed);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorRed"].Invokers.Add(_btnFormatBackColorRed);
            // FormatBackColorTeal
            System.Drawing.Color BackColorTeal = System.Drawing.Color.Teal;
            // Key "FormatBackTeal" omits Color and matches its two lookups.
            Calterix.Framework.WinForms.Command bcTealCommand = new Calterix.Framework.WinForms.Command("FormatBackTeal", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Teal.
            bcTealCommand.Tag = BackColorTeal;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcTealCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackTeal"].Invokers.Add(_mnuFormatBackColorTeal);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackTeal"].Invokers.Add(_btnFormatBackColorTeal);
            // FormatBackColorTurquoise
            System.Drawing.Color BackColorTurquoise = System.Drawing.Color.Aqua;
            // Key "FormatBackTurquoise" omits Color; the colour is Aqua as in the foreground set.
            Calterix.Framework.WinForms.Command bcTurquoiseCommand = new Calterix.Framework.WinForms.Command("FormatBackTurquoise", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Aqua.
            bcTurquoiseCommand.Tag = BackColorTurquoise;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcTurquoiseCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackTurquoise"].Invokers.Add(_mnuFormatBackColorTurquoise);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackTurquoise"].Invokers.Add(_btnFormatBackColorTurquoise);
            // FormatBackColorViolet
            System.Drawing.Color BackColorViolet = System.Drawing.Color.Purple;
            // Key "FormatBackViolet" omits Color; the colour is Purple as in the foreground set.
            Calterix.Framework.WinForms.Command bcVioletCommand = new Calterix.Framework.WinForms.Command("FormatBackViolet", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Purple.
            bcVioletCommand.Tag = BackColorViolet;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcVioletCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackViolet"].Invokers.Add(_mnuFormatBackColorViolet);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackViolet"].Invokers.Add(_btnFormatBackColorViolet);
            // FormatBackColorWhite
            System.Drawing.Color BackColorWhite = System.Drawing.Color.White;
            // White uses the "FormatBackColor" prefix and plain White.
            Calterix.Framework.WinForms.Command bcWhiteCommand = new Calterix.Framework.WinForms.Command("FormatBackColorWhite", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.White.
            bcWhiteCommand.Tag = BackColorWhite;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcWhiteCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorWhite"].Invokers.Add(_mnuFormatBackColorWhite);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorWhite"].Invokers.Add(_btnFormatBackColorWhite);
            // FormatBackColorYellow
            System.Drawing.Color BackColorYellow = System.Drawing.Color.Yellow;
            // Yellow is the last of the sixteen background commands and the last command this
            // method registers.
            Calterix.Framework.WinForms.Command bcYellowCommand = new Calterix.Framework.WinForms.Command("FormatBackColorYellow", new Calterix.Framework.WinForms.Command.CommandExecutionEventHandler(ExecuteFomatBackColorCommand), null);
            // Tag holds Color.Yellow.
            bcYellowCommand.Tag = BackColorYellow;
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands.Add(bcYellowCommand);
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorYellow"].Invokers.Add(_mnuFormatBackColorYellow);
            // The last invoker wired; after this, all forty commands exist in the shared
            // collection with their invokers attached.
            Calterix.NetNotes.Configuration.NetNotesConfigurationSettings.CommandManager.Commands["FormatBackColorYellow"].Invokers.Add(_btnFormatBackColorYellow);
        }
    }
}
