/*
 * Exposes the user's options as static properties stored in the registry through RegistryManager,
 * and writes a default back whenever a stored value is missing, empty or not a valid number. Most
 * properties cache the value in a static field and go back to the registry only while that field
 * holds a marker such as -1, 2, null or empty. The sort settings, the tag and attribute indicators
 * and NavigatorWidth read the registry on every get. Setters update any cache and write the value
 * at once, and WindowsVisualStyle also rewrites two manifest files beside the program.
 * HtmlTagsToBeRemoved and HtmlAttributesToBeRemoved join the enabled indicators into
 * pipe-separated lists.
 */
namespace Calterix.NetNotes.Configuration
{
    using System;
    using System.Configuration;
    using System.Net.Mail;
    using System.Text;
    using System.IO;
    using System.DirectoryServices;

    #region using

    using Calterix.Framework.IO;
    using Calterix.NetNotes.Resources;
    using System.Threading;

    #endregion

    /// <summary>
    /// Reads and persists the user option settings in the registry.
    /// </summary>
    public class NetNotesOptionSettings
    {
        #region static variables

        /// <summary>
        /// Starts at -1 so that the first WindowsVisualStyle get goes to the registry. Once a
        /// non-negative style has been loaded or set, every later get returns this field and
        /// touches neither the registry nor the manifest files until the setter runs again.
        /// </summary>
        private static int _windowsVisualStyle = -1;
        /// <summary>
        /// This is the one string cache that starts as the empty string instead of null, because
        /// the Language getter reads its Length without testing for null. The empty string is also
        /// that getter's not-loaded marker.
        /// </summary>
        private static string _language = "";
        /// <summary>
        /// Cache for Subject, null until the first get. That getter treats null and empty alike, so
        /// an empty subject is never counted as loaded and keeps sending gets to the registry.
        /// </summary>
        private static string _subject = null;
        /// <summary>
        /// Cache for Body. It follows the same null-or-empty rule as the subject field and is read
        /// from the same environment key.
        /// </summary>
        private static string _body = null;

        /// <summary>
        /// Cache for AttachmentRemindIndicator. After a first get that finds nothing stored, it
        /// holds NetNotesConstants.Yes.
        /// </summary>
        private static string _attachmentRemindIndicator = null;
        /// <summary>
        /// Starts at 2, which is both the getter's default and its reload marker. Before any read,
        /// after a stored 2 and after a parse failure, the field holds the same value, and the
        /// getter cannot tell these cases apart.
        /// </summary>
        private static int _attachmentDefaultSize = 2;
        /// <summary>
        /// Cache for DefaultLibrary, which is read from the content key. It stays null until its
        /// getter first runs.
        /// </summary>
        private static string _defautlLibrary = null;
        /// <summary>
        /// Cache for DefaultArchiveRootPath. An empty path counts as not loaded, so this field
        /// takes effect as a cache only once a non-empty path has been stored or set.
        /// </summary>
        private static string _defaultArchiveRootPath = null;
        /// <summary>
        /// Cache for DefaultNewArticleName. When nothing is stored, its fallback comes from the
        /// resource manager, not from a literal.
        /// </summary>
        private static string _defaultNewArticleName = null;
        /// <summary>
        /// Cache for DefaultNewFolderName. Like the article name, it falls back to a localized
        /// resource string when the registry holds nothing.
        /// </summary>
        private static string _defaultNewFolderName = null;
        /// <summary>
        /// Cache for DefaultRecycleBinName, loaded from the content key with a localized fallback.
        /// </summary>
        private static string _defaultRecycleBinName = null;
        /// <summary>
        /// -1 marks DefaultTextColor as not loaded, and the loaded default is 0. A stored 0 is
        /// therefore cached, while a stored negative number is read from the registry again on each
        /// get.
        /// </summary>
        private static int _defaultTextColor = -1;
        /// <summary>
        /// -1 marks DefaultBackgroudColor as not loaded. Its fallback is 14, where the text color
        /// uses 0.
        /// </summary>
        private static int _defaultBackgroudColor = -1;
        /// <summary>
        /// Cache for DefaultHighlightColor. It is kept as the stored text and never parsed into a
        /// color value here.
        /// </summary>
        private static string _defaultHighlightColor = null;

        /// <summary>
        /// Cache for LatestOpenedFolderIndicator. It is loaded from the content key, although it is
        /// a Yes/No flag like the indicators kept under the environment key.
        /// </summary>
        private static string _latestOpenedFolderIndicator = null;

        /// <summary>
        /// DefaultSortType writes this field on each get and set. Every getter path assigns it
        /// before returning, so the initializer shown here is never what a get returns.
        /// </summary>
        private static SortType _defaultSortType = SortType.ByName;
        /// <summary>
        /// Plays the same role for DefaultSortDirection. Each getter path overwrites it before
        /// returning, so the initial Ascending never reaches a caller through this field alone.
        /// </summary>
        private static SortDirection _defaultSortDirection = SortDirection.Ascending;
        /// <summary>
        /// -1 marks ContentMediumSize as not loaded. The getter replaces it with 100 when nothing
        /// usable is stored.
        /// </summary>
        private static int _contentMediumSize = -1;

        /// <summary>
        /// Search match setting, stored as a plain integer. -1 means not loaded, and the getter
        /// presets an enum-based default before it tries to parse the registry text.
        /// </summary>
        private static int _defaultSearchMatchOptions = -1;
        /// <summary>
        /// Integer form of the search scope setting, -1 until DefaultSearchScopes first reads it.
        /// </summary>
        private static int _defaultSearchScopes = -1;
        /// <summary>
        /// Integer form of the content size option, -1 until DefaultSearchContentSize first reads
        /// it.
        /// </summary>
        private static int _defaultSearchContentSize = -1;

        /// <summary>
        /// Cache for SplashTopMostIndicator, which is read from the environment key like the other
        /// startup flags.
        /// </summary>
        private static string _splashTopMostIndicator = null;

        #endregion

        #region public Get/Set methods

        /// <summary>
        /// Get/Set windows visual style, 0 = Traditional, 1 = XP Visual Style
        /// </summary>
        public static int WindowsVisualStyle
        {
            // A get can write the registry and create or overwrite both manifest files, but only
            // when the stored value is missing, empty or cannot be parsed. A clean stored number
            // is read without touching any file.
            get
            {
                // -1 marks "not loaded yet". The registry is read only while the cached value is
                // negative, so later gets return the cache and a stored negative value is read
                // again on every get.
                if (_windowsVisualStyle < 0)
                {
                    // Reads the raw text from the environment key. A value such as "0" or "1"
                    // parses below, while "abc" or "99999999999" ends in the catch.
                    String windowsVisualStyle = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.WindowsVisualStyle);
                    // Preset to 1 so that a missing or empty registry value falls back to 1 (XP
                    // visual style).
                    _windowsVisualStyle = 1;
                    // Null and empty are handled the same way. Both go to the else branch, which
                    // stores 1 and writes both manifests.
                    if (windowsVisualStyle != null && windowsVisualStyle.Length > 0)
                    {
                        // Int32.Parse accepts surrounding whitespace and a sign, so " 0 " gives 0
                        // and "+1" gives 1. FormatException for text and OverflowException for
                        // numbers beyond the Int32 range both land in the bare catch below.
                        try
                        {
                            // On a successful parse the manifest files are not rewritten; they are
                            // written only when the stored value is missing or cannot be parsed,
                            // or when the setter runs.
                            _windowsVisualStyle = Int32.Parse(windowsVisualStyle);
                        }
                        catch
                        {
                            // Parse assigns nothing when it throws, so the field still holds the
                            // preset 1. This line restates that value before the repair is
                            // written.
                            _windowsVisualStyle = 1;
                            // The registry is repaired before any file is touched. If a manifest
                            // write then throws, the registry already holds "1", and the cached 1
                            // keeps later gets from reaching this branch again.
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.WindowsVisualStyle, _windowsVisualStyle.ToString());

                            // The manifest sits next to the executable under the name
                            // "<exe>.exe.manifest". FileMode.Create replaces any existing file, so
                            // the last style written always wins.
                            String fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Calterix.NetNotes.exe.manifest";
                            // The using block disposes the stream even when Write throws.
                            // FileMode.Create has already truncated an existing file by then, so
                            // such a failure can leave the manifest empty or partly written.
                            using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
                            {
                                byte[] contents = null;
                                if (_windowsVisualStyle == 0)
                                {
                                    // new UTF8Encoding(true) only enables the byte order mark for
                                    // GetPreamble. GetBytes never emits one, so the file holds the
                                    // plain UTF-8 bytes of the definition.
                                    contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.TraditionalVisualStyleDefinition);
                                }
                                else
                                {
                                    contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.XPVisualStyleDefinition);
                                }
                                // contents.Length is the UTF-8 byte count. It exceeds the
                                // character count when the definition holds non-ASCII characters,
                                // so passing it writes the whole encoded text.
                                fs.Write(contents, 0, contents.Length);   // Add text to file
                            }

                            // The page importer executable gets its own manifest with the same
                            // content, so both programs show the same visual style.
                            fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Calterix.NetNotes.PageImporter.exe.manifest";
                            // The importer manifest is written only after the main one is
                            // complete. If this open fails, the main manifest already carries the
                            // new content and the importer's still carries the old.
                            using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
                            {
                                byte[] contents = null;
                                if (_windowsVisualStyle == 0)
                                {
                                    contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.TraditionalVisualStyleDefinition);
                                }
                                else
                                {
                                    contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.XPVisualStyleDefinition);
                                }
                                fs.Write(contents, 0, contents.Length);   // Add text to file
                            }
                        }
                    }
                    else
                    {
                        // First run, or the value is empty: store the default 1 and write matching
                        // manifests for both executables.
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.WindowsVisualStyle, _windowsVisualStyle.ToString());

                        // In this branch the field still holds the preset 1, so on a first run the
                        // XP definition is what both manifests receive.
                        String fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Calterix.NetNotes.exe.manifest";
                        using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
                        {
                            byte[] contents = null;
                            if (_windowsVisualStyle == 0)
                            {
                                contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.TraditionalVisualStyleDefinition);
                            }
                            else
                            {
                                contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.XPVisualStyleDefinition);
                            }
                            fs.Write(contents, 0, contents.Length);   // Add text to file
                        }

                        fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Calterix.NetNotes.PageImporter.exe.manifest";
                        using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
                        {
                            byte[] contents = null;
                            if (_windowsVisualStyle == 0)
                            {
                                contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.TraditionalVisualStyleDefinition);
                            }
                            else
                            {
                                contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.XPVisualStyleDefinition);
                            }
                            fs.Write(contents, 0, contents.Length);   // Add text to file
                        }
                    }

                }
                // Any parsed non-negative number is returned unchanged. A stored 7 comes back as
                // 7, although the manifest code treats every non-zero value like 1.
                return _windowsVisualStyle;
            }
            set
            {
                // The cache is updated before the writes. If the registry write or a file write
                // throws, the in-memory value has already changed.
                _windowsVisualStyle = value;
                // The registry is written before either manifest. If a file write then throws, the
                // registry and the cache already hold the new style while the files still carry
                // the old one.
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.WindowsVisualStyle, value.ToString());

                // The file name is joined to BaseDirectory by plain concatenation, not
                // Path.Combine, so the path depends on BaseDirectory ending in a directory
                // separator.
                String fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Calterix.NetNotes.exe.manifest";
                using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] contents = null;
                    // Any value other than 0 selects the XP definition, so 2 or -5 behave like 1.
                    // A negative value also makes the next get reload from the registry.
                    if (_windowsVisualStyle == 0)
                    {
                        contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.TraditionalVisualStyleDefinition);
                    }
                    else
                    {
                        contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.XPVisualStyleDefinition);
                    }
                    fs.Write(contents, 0, contents.Length);   // Add text to file
                }
                
                // Both manifests are rewritten on every set, even when the value has not changed.
                fileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Calterix.NetNotes.PageImporter.exe.manifest";
                using (FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] contents = null;
                    if (_windowsVisualStyle == 0)
                    {
                        contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.TraditionalVisualStyleDefinition);
                    }
                    else
                    {
                        contents = new UTF8Encoding(true).GetBytes(NetNotesConstants.XPVisualStyleDefinition);
                    }
                    fs.Write(contents, 0, contents.Length);   // Add text to file
                }
            }
        }

        /// <summary>
        /// Get/Set language
        /// </summary>
        public static string Language
        {
            get
            {
                // The empty string marks "not loaded". If the setter stores null, this line throws
                // on the next get.
                if (_language.Length == 0)
                {
                    // The raw result goes straight into the cache, so a null from RetrieveRegistry
                    // leaves the field null until the fallback just below replaces it.
                    _language = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.Language);
                    // Null and empty both lead to the culture fallback. A stored non-empty name is
                    // returned as it is, with no check that it names a known culture.
                    if (_language == null || _language.Length == 0)
                    {
                        // Falls back to the current UI culture, turned into a full name by
                        // CultureHelper, and stores it so later runs reuse it.
                        _language = CultureHelper.CultureFullName(Thread.CurrentThread.CurrentUICulture.Name);
                        // The derived name is written to the registry. Once stored, a later change
                        // of the Windows UI culture no longer affects this setting; only the
                        // setter or a registry edit changes it.
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.Language, _language);
                    }
                }
                return _language;
            }
            set
            {
                // Setting an empty string clears the cache and stores an empty value. The next get
                // then falls back to the current UI culture and writes that name back.
                _language = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.Language, value);
            }
        }

        /// <summary>
        /// Get/Set attachment default size
        /// </summary>
        public static int AttachmentDefaultSize
        {
            get
            {
                // 2 is both the "not loaded" marker and the default. While the value is 2 the
                // registry is read on every get; any other value is cached.
                if (_attachmentDefaultSize == 2)
                {
                    // Reads from the environment key. "5" gives 5, which is cached, while "x"
                    // fails to parse and is replaced below.
                    String attachmentDefaultSize = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.AttachmentDefaultSize);
                    // A null or empty registry value takes the else branch, which writes "2".
                    if (attachmentDefaultSize != null && attachmentDefaultSize.Length > 0)
                    {
                        try
                        {
                            // A stored 2, or a parse failure (which also writes 2), keeps the
                            // registry read happening on later gets.
                            _attachmentDefaultSize = Int32.Parse(attachmentDefaultSize);
                        }
                        catch
                        {
                            // The default 2 replaces unparsable text. Because "2" is written back,
                            // later starts parse cleanly, though a stored 2 still counts as not
                            // loaded.
                            _attachmentDefaultSize = 2;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                                , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                                , NetNotesConstants.AttachmentDefaultSize
                                                                , _attachmentDefaultSize.ToString());
                        }
                    }
                    else
                    {
                        // This block runs only while the field is 2. Writing "2" leaves an
                        // explicit value in the registry, so the next read takes the parse path,
                        // not this branch.
                        _attachmentDefaultSize = 2;
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                            , NetNotesConstants.AttachmentDefaultSize
                                                            , _attachmentDefaultSize.ToString());
                    }
                }
                return _attachmentDefaultSize;
            }
            set
            {
                // Setting 2 makes the field look unloaded, so the next get reads the registry and
                // gets back the 2 just written. Any other value, negatives included, is cached as
                // it is.
                _attachmentDefaultSize = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                    , NetNotesConstants.AttachmentDefaultSize
                                                    , value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the flag to whether remind attachment or not
        /// </summary>
        public static string AttachmentRemindIndicator
        {
            get
            {
                // Null or empty marks "not loaded". Setting an empty value makes the next get
                // reload it and, if it is still empty, replace it with Yes.
                if (_attachmentRemindIndicator == null || _attachmentRemindIndicator.Length == 0)
                {
                    // Reads from the environment key and keeps the text as stored, with no check
                    // that it is Yes or No.
                    _attachmentRemindIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                                , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                                                , NetNotesConstants.AttachmentRemindIndicator);
                    if (_attachmentRemindIndicator == null || _attachmentRemindIndicator.Length == 0)
                    {
                        // Yes is the default. Writing it back means the registry holds an explicit
                        // flag after the first get, and later starts read that value.
                        _attachmentRemindIndicator = NetNotesConstants.Yes;
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                            , NetNotesConstants.AttachmentRemindIndicator
                                                            , _attachmentRemindIndicator);
                    }
                }
                return _attachmentRemindIndicator;
            }
            set
            {
                // Any string is cached and written, including values other than Yes and No, and
                // the next get returns it unchanged while it is non-empty.
                _attachmentRemindIndicator = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                    , NetNotesConstants.AttachmentRemindIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the default subject
        /// </summary>
        public static string Subject
        {
            get
            {
                // An empty subject is the stored default, so every get re-reads the registry and
                // writes "" back to it.
                if (_subject == null || _subject.Length == 0)
                {
                    // Reads the subject from the environment key. A non-empty subject is cached,
                    // and later gets skip the registry.
                    _subject = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.Subject);
                    if (_subject == null || _subject.Length == 0)
                    {
                        // A null read becomes the empty string, so this getter never returns null,
                        // even after the setter stored null.
                        _subject = "";
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                            , NetNotesConstants.Subject
                                                            , _subject);
                    }
                }
                return _subject;
            }
            set
            {
                // A non-empty value set here is cached, and the getter does not consult the
                // registry again until the field is emptied.
                _subject = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                    , NetNotesConstants.Subject
                                                    , value);
            }
        }

        /// <summary>
        /// Gets and sets the default body
        /// </summary>
        public static string Body
        {
            get
            {
                // Works like Subject: the empty default keeps the registry read and the write of
                // "" happening on each get.
                if (_body == null || _body.Length == 0)
                {
                    // Uses the same environment key as the subject. Only a non-empty body is
                    // cached.
                    _body = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.Body);
                    if (_body == null || _body.Length == 0)
                    {
                        // Null becomes the empty string, so Body never returns null.
                        _body = "";
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                            , NetNotesConstants.Body
                                                            , _body);
                    }
                }
                return _body;
            }
            set
            {
                // The text is cached and written exactly as given, with no trimming or length
                // limit applied here.
                _body = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.EnvironmentRegistryKey
                                                    , NetNotesConstants.Body
                                                    , value);
            }
        }

        #region Option Content methods

        /// <summary>
        /// Gets and sets the flag whether to open the latest opened folder
        /// </summary>
        public static string LatestOpenedFolderIndicator
        {
            get
            {
                // Any non-empty value is cached after the first successful read. The content key
                // is consulted only while the field is null or empty.
                if (_latestOpenedFolderIndicator == null || _latestOpenedFolderIndicator.Length == 0)
                {
                    // Unlike the attachment and splash flags, this flag lives under the content
                    // key, so code moving settings between keys must keep it here.
                    _latestOpenedFolderIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                                , NetNotesConstants.LatestOpenedFolderIndicator);
                    if (_latestOpenedFolderIndicator == null || _latestOpenedFolderIndicator.Length == 0)
                    {
                        // Defaults to Yes and writes that value back, so the registry holds an
                        // explicit flag after the first get.
                        _latestOpenedFolderIndicator = NetNotesConstants.Yes;
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.LatestOpenedFolderIndicator
                                                            , _latestOpenedFolderIndicator);
                    }
                }
                return _latestOpenedFolderIndicator;
            }
            set
            {
                // Caches and writes the given text without checking it. Yes and No are not
                // enforced here.
                _latestOpenedFolderIndicator = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.LatestOpenedFolderIndicator
                                                    , value);
            }
        }

        /// <summary>
        /// Gets and sets the default highlight color
        /// </summary>
        public static string DefaultHighlightColor
        {
            get
            {
                // Null or empty means not loaded. Once a color string is cached, the registry is
                // no longer read for it.
                if (_defaultHighlightColor == null || _defaultHighlightColor.Length == 0)
                {
                    _defaultHighlightColor = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                                            , NetNotesConstants.DefaultHighLightColor);
                    if (_defaultHighlightColor == null || _defaultHighlightColor.Length == 0)
                    {
                        // Default highlight color as an HTML hex string, magenta.
                        _defaultHighlightColor = "#FF00FF";
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultHighLightColor
                                                            , _defaultHighlightColor);
                    }
                }
                // The stored text is returned without parsing or validation, so a value such as
                // "red" reaches callers unchanged.
                return _defaultHighlightColor;
            }
            set
            {
                // Updates the cache and persists the value.
                _defaultHighlightColor = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultHighLightColor
                                                    , value);
            }
        }

        /// <summary>
        /// Gets and sets the default text color
        /// </summary>
        public static int DefaultTextColor
        {
            get
            {
                // -1 marks "not loaded". 0 is the default for a missing or unreadable value.
                if (_defaultTextColor < 0)
                {
                    // Reads the raw text from the content key. "255" gives 255, while "0xFF"
                    // fails, because Int32.Parse with default styles does not accept hexadecimal
                    // prefixes.
                    String defaultTextColor = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                                , NetNotesConstants.DefaultTextColor);
                    if (defaultTextColor != null && defaultTextColor.Length > 0)
                    {
                        try
                        {
                            // A stored negative number parses without error but leaves the field
                            // below zero, so the next get reads the registry again.
                            _defaultTextColor = Int32.Parse(defaultTextColor);
                        }
                        catch
                        {
                            // Parse failure: the stored value is replaced with the default 0 so
                            // the next start reads a valid number.
                            _defaultTextColor = 0;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                , NetNotesConstants.DefaultTextColor
                                                                , _defaultTextColor.ToString());
                        }
                    }
                    else
                    {
                        // Missing or empty text stores 0. Writing it means the next start finds
                        // "0" and parses it.
                        _defaultTextColor = 0;
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultTextColor
                                                            , _defaultTextColor.ToString());
                    }
                }
                return _defaultTextColor;
            }
            set
            {
                // Any integer is accepted. A negative value is written, and it also makes the next
                // get reload from the registry.
                _defaultTextColor = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultTextColor
                                                    , value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the default background color
        /// </summary>
        public static int DefaultBackgroudColor
        {
            get
            {
                // -1 marks "not loaded". 14 is the default for a missing or unreadable value.
                if (_defaultBackgroudColor < 0)
                {
                    // Same key and flow as the text color, with 14 as the fallback in place of 0.
                    String defaultBackgroudColor = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                                                    , NetNotesConstants.DefaultBackgroudColor);
                    if (defaultBackgroudColor != null && defaultBackgroudColor.Length > 0)
                    {
                        try
                        {
                            // Parsed values, including 0, are cached, and only negative numbers
                            // are read again on later gets.
                            _defaultBackgroudColor = Int32.Parse(defaultBackgroudColor);
                        }
                        catch
                        {
                            _defaultBackgroudColor = 14;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                , NetNotesConstants.DefaultBackgroudColor
                                                                , _defaultBackgroudColor.ToString());
                        }
                    }
                    else
                    {
                        // Missing text stores "14", so after the first start the registry holds an
                        // explicit value.
                        _defaultBackgroudColor = 14;
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultBackgroudColor
                                                            , _defaultBackgroudColor.ToString());
                    }
                }
                return _defaultBackgroudColor;
            }
            set
            {
                // Caches and writes the given number. A negative number sends the next get back to
                // the registry.
                _defaultBackgroudColor = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultBackgroudColor
                                                    , value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the default name of a new page
        /// </summary>
        public static string DefaultNewArticleName
        {
            get
            {
                // Cached once non-empty. Only a null or empty field reaches the registry.
                if (_defaultNewArticleName == null || _defaultNewArticleName.Length == 0)
                {
                    // Reads from the content key. A stored name takes precedence over the
                    // localized resource text.
                    _defaultNewArticleName = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                                            , NetNotesConstants.DefaultNewArticleName);
                    if (_defaultNewArticleName == null || _defaultNewArticleName.Length == 0)
                    {
                        // The default name comes from the resource manager, so a first run stores
                        // the name in the language active at that time. Later language changes do
                        // not alter the stored name.
                        _defaultNewArticleName = NetNotesConfigurationSettings.ResourceManager.GetString("NoteNavigator.NewPage");
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultNewArticleName
                                                            , _defaultNewArticleName);
                    }
                }
                return _defaultNewArticleName;
            }
            set
            {
                // A name set here replaces the localized default in both the cache and the
                // registry. An empty name makes the next get fetch the resource text again.
                _defaultNewArticleName = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultNewArticleName
                                                    , value);
            }
        }

        /// <summary>
        /// Gets and sets the default name of the recycle bin
        /// </summary>
        public static string DefaultRecycleBinName
        {
            get
            {
                // Null or empty means not loaded, so a non-empty stored name is read only once per
                // process.
                if (_defaultRecycleBinName == null || _defaultRecycleBinName.Length == 0)
                {
                    // Reads the recycle bin name from the content key before any resource lookup
                    // takes place.
                    _defaultRecycleBinName = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                                            , NetNotesConstants.DefaultRecycleBinName);
                    if (_defaultRecycleBinName == null || _defaultRecycleBinName.Length == 0)
                    {
                        // Localized default. Once stored, it is reused even if the UI language
                        // changes.
                        _defaultRecycleBinName = NetNotesConfigurationSettings.ResourceManager.GetString("NoteNavigator.DefaultRecycleBinName");
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultRecycleBinName
                                                            , _defaultRecycleBinName);
                    }
                }
                return _defaultRecycleBinName;
            }
            set
            {
                // The name is cached and written. An empty name restores the localized default on
                // the next get, which also writes it back.
                _defaultRecycleBinName = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultRecycleBinName
                                                    , value);
            }
        }

        /// <summary>
        /// Gets and sets the default name of a new folder
        /// </summary>
        public static string DefaultNewFolderName
        {
            get
            {
                if (_defaultNewFolderName == null || _defaultNewFolderName.Length == 0)
                {
                    // Reads the folder name from the content key. A stored name takes precedence
                    // over the resource string.
                    _defaultNewFolderName = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                                            , NetNotesConstants.DefaultNewFolderName);
                    if (_defaultNewFolderName == null || _defaultNewFolderName.Length == 0)
                    {
                        // Localized default that is stored on first read.
                        _defaultNewFolderName = NetNotesConfigurationSettings.ResourceManager.GetString("NoteNavigator.NewFolder");
                        // Writing the resource text back fixes the name in the registry, so later
                        // starts read it from there.
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultNewFolderName
                                                            , _defaultNewFolderName);
                    }
                }
                return _defaultNewFolderName;
            }
            set
            {
                // Setting an empty string makes the next get store the localized default again.
                _defaultNewFolderName = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultNewFolderName
                                                    , value);
            }
        }

        /// <summary>
        /// Gets and sets the default archive root path
        /// </summary>
        public static string DefaultArchiveRootPath
        {
            get
            {
                if (_defaultArchiveRootPath == null || _defaultArchiveRootPath.Length == 0)
                {
                    // Read from the content key as plain text, with no check that the directory
                    // exists.
                    _defaultArchiveRootPath = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                                            , NetNotesConstants.DefaultArchiveRootPath);
                    if (_defaultArchiveRootPath == null || _defaultArchiveRootPath.Length == 0)
                    {
                        // An empty path is the stored default, so the registry is re-read on every
                        // get until a path is set.
                        _defaultArchiveRootPath = "";
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultArchiveRootPath
                                                            , _defaultArchiveRootPath);
                    }
                }
                return _defaultArchiveRootPath;
            }
            set
            {
                // The path is cached and written as given, with no validation or normalization. A
                // trailing separator or a relative path is kept.
                _defaultArchiveRootPath = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultArchiveRootPath
                                                    , value);
            }
        }

        /// <summary>
        /// Gets and sets the default sort type
        /// </summary>
        public static SortType DefaultSortType
        {
            // There is no caching: the registry is read on every get, and the field holds only the
            // last result.
            get
            {
                // Runs on every get, so a change made directly in the registry shows up on the
                // next read without a restart.
                String defaultSortType = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                        , NetNotesConfigurationSettings.ContentRegistryKey
                                                                        , NetNotesConstants.DefaultSortType);
                // Null or empty text counts as a first run and is replaced with ByName.
                if (defaultSortType == null || defaultSortType.Length == 0)
                {
                    // The stored text must match the enum member name, because the setter writes
                    // value.ToString() and this switch compares exact, case-sensitive names.
                    defaultSortType = "ByName";
                    // The field and the registry are set together, so both reflect ByName after
                    // this branch.
                    _defaultSortType = SortType.ByName;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                        , NetNotesConfigurationSettings.ContentRegistryKey
                                                        , NetNotesConstants.DefaultSortType
                                                        , defaultSortType);
                }
                else
                {
                    // Interning has no effect on how switch compares strings; the match is by
                    // ordinary string equality.
                    switch (string.Intern(defaultSortType))
                    {
                        // Only these three names are recognized. They must match what
                        // value.ToString() writes in the setter for a round trip to keep the
                        // value.
                        case "ByName":
                            _defaultSortType = SortType.ByName;
                            break;
                        case "ByDateTime":
                            _defaultSortType = SortType.ByDateTime;
                            break;
                        case "ByRating":
                            _defaultSortType = SortType.ByRating;
                            break;
                        // Unknown text, for example "byname" in other casing, is replaced with
                        // ByName and written back.
                        default:
                            // The bad value is repaired in one step: after this write-back, the
                            // next get finds "ByName" and takes the first case.
                            defaultSortType = "ByName";
                            _defaultSortType = SortType.ByName;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                , NetNotesConstants.DefaultSortType
                                                                , defaultSortType);
                            break;
                    }
                }
                return _defaultSortType;
            }
            set
            {
                // Writes the enum member name, so SortType.ByRating is stored as "ByRating", and
                // the next get maps it back through the switch.
                _defaultSortType = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultSortType
                                                    , value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the default sort direction
        /// </summary>
        public static SortDirection DefaultSortDirection
        {
            // Read on every get with no caching, like DefaultSortType.
            get
            {
                // Read on every get, like the sort type. Text the switch does not recognize is
                // repaired in the registry.
                String defaultSortDirection = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                                , NetNotesConstants.DefaultSortDirection);
                // Null or empty text counts as a first run and stores the Ascending constant.
                if (defaultSortDirection == null || defaultSortDirection.Length == 0)
                {
                    // The stored text is NetNotesConstants.Ascending, while the setter writes
                    // value.ToString(). A read only matches when those constants equal the enum
                    // member names.
                    defaultSortDirection = NetNotesConstants.Ascending;
                    _defaultSortDirection = SortDirection.Ascending;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                        , NetNotesConfigurationSettings.ContentRegistryKey
                                                        , NetNotesConstants.DefaultSortDirection
                                                        , defaultSortDirection);
                }
                else
                {
                    switch (string.Intern(defaultSortDirection))
                    {
                        // Switch labels must be compile-time constants, so
                        // NetNotesConstants.Ascending and Descending are const strings, and the
                        // match is against their exact values.
                        case NetNotesConstants.Ascending:
                            _defaultSortDirection = SortDirection.Ascending;
                            break;
                        case NetNotesConstants.Descending:
                            _defaultSortDirection = SortDirection.Descending;
                            break;
                        // Unrecognized text is reset to Ascending and written back.
                        default:
                            // An unknown value is replaced and written back, so the next get finds
                            // the Ascending constant and takes the first case.
                            defaultSortDirection = NetNotesConstants.Ascending;
                            _defaultSortDirection = SortDirection.Ascending;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                , NetNotesConstants.DefaultSortDirection
                                                                , defaultSortDirection);
                            break;
                    }
                }
                return _defaultSortDirection;
            }
            set
            {
                // The field is updated, but the getter ignores it and reads the registry again, so
                // the text written here decides the next result.
                _defaultSortDirection = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultSortDirection
                                                    , value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the default library
        /// </summary>
        public static string DefaultLibrary
        {
            get
            {
                // An empty library name is the stored default, so the registry is read again on
                // each get until a library is set.
                if (_defautlLibrary == null || _defautlLibrary.Length == 0)
                {
                    // Reads the library name from the content key. Any non-empty name is cached.
                    _defautlLibrary = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                        , NetNotesConfigurationSettings.ContentRegistryKey
                                                                        , NetNotesConstants.DefaultLibrary);
                    if (_defautlLibrary == null || _defautlLibrary.Length == 0)
                    {
                        // Null becomes the empty string, so DefaultLibrary never returns null.
                        _defautlLibrary = "";
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultLibrary
                                                            , _defautlLibrary);
                    }
                }
                return _defautlLibrary;
            }
            set
            {
                // Once a non-empty name is set, later gets return it from the cache without
                // reading the registry.
                _defautlLibrary = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultLibrary
                                                    , value);
            }
        }

        /// <summary>
        /// Gets and sets the default search content size
        /// </summary>
        public static int DefaultSearchContentSize
        {
            get
            {
                // Negative means not loaded. The preset just below puts a non-negative default in
                // place before any parsing.
                if (_defaultSearchContentSize < 0)
                {
                    // Raw text from the content key, parsed as an integer, not by enum name.
                    String defaultSearchContentSize = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                                    , NetNotesConstants.DefaultSearchContentSize);
                    // Preset to Medium so that an empty registry value is stored as that default
                    // in the else branch below.
                    _defaultSearchContentSize = (int)ContentSizeOption.Medium;
                    if (defaultSearchContentSize != null && defaultSearchContentSize.Length > 0)
                    {
                        try
                        {
                            // Any integer is accepted without a range check. A negative number is
                            // treated as "not loaded" and is read again on the next get.
                            _defaultSearchContentSize = Int32.Parse(defaultSearchContentSize);
                        }
                        catch
                        {
                            // A failed Parse leaves the preset in place. This line restates Medium
                            // before the registry is repaired.
                            _defaultSearchContentSize = (int)ContentSizeOption.Medium;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                , NetNotesConstants.DefaultSearchContentSize
                                                                , _defaultSearchContentSize.ToString());
                        }
                    }
                    else
                    {
                        // Writes the preset as the decimal string of Medium's underlying integer,
                        // not as the name "Medium".
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultSearchContentSize
                                                            , _defaultSearchContentSize.ToString());
                    }
                }
                return _defaultSearchContentSize;
            }
            set
            {
                // Any integer is cached and written. A negative one sends the next get back to the
                // registry.
                _defaultSearchContentSize = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultSearchContentSize
                                                    , value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the default search scopes
        /// </summary>
        public static int DefaultSearchScopes
        {
            get
            {
                // Negative means not loaded, so a stored non-negative integer is cached after a
                // single read.
                if (_defaultSearchScopes < 0)
                {
                    // Raw text from the content key. The parsed integer is not checked against the
                    // SearchScopes members.
                    String defaultSearchScopes = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                                    , NetNotesConstants.DefaultSearchScopes);
                    // Preset to Title (folder and article names), the default stored when no value exists.
                    _defaultSearchScopes = (int)SearchScopes.Title;
                    if (defaultSearchScopes != null && defaultSearchScopes.Length > 0)
                    {
                        try
                        {
                            _defaultSearchScopes = Int32.Parse(defaultSearchScopes);
                        }
                        catch
                        {
                            _defaultSearchScopes = (int)SearchScopes.Title;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                , NetNotesConstants.DefaultSearchScopes
                                                                , _defaultSearchScopes.ToString());
                        }
                    }
                    else
                    {
                        // Stores the Title preset as its integer, so later reads go through the
                        // parse path.
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultSearchScopes
                                                            , _defaultSearchScopes.ToString());
                    }
                }
                return _defaultSearchScopes;
            }
            set
            {
                // Any integer is accepted, and a non-negative one stays cached for the rest of the
                // process.
                _defaultSearchScopes = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultSearchScopes
                                                    , value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the default search match options
        /// </summary>
        public static int DefaultSearchMatchOptions
        {
            get
            {
                if (_defaultSearchMatchOptions < 0)
                {
                    // Raw text from the content key that holds a StringComparison value as a
                    // number.
                    String defaultSearchMatchOptions = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey
                                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                                    , NetNotesConstants.DefaultSearchMatchOptions);
                    // The default is the numeric value of StringComparison.CurrentCulture, stored
                    // as an int. Callers presumably cast it back.
                    _defaultSearchMatchOptions = (int)StringComparison.CurrentCulture;
                    if (defaultSearchMatchOptions != null && defaultSearchMatchOptions.Length > 0)
                    {
                        try
                        {
                            // Any integer passes, including numbers outside the 0 to 5 range that
                            // StringComparison defines. Only negative numbers are read again
                            // later.
                            _defaultSearchMatchOptions = Int32.Parse(defaultSearchMatchOptions);
                        }
                        catch
                        {
                            _defaultSearchMatchOptions = (int)StringComparison.CurrentCulture;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                                , NetNotesConfigurationSettings.ContentRegistryKey
                                                                , NetNotesConstants.DefaultSearchMatchOptions
                                                                , _defaultSearchMatchOptions.ToString());
                        }
                    }
                    else
                    {
                        // With nothing stored, this writes "0", the integer value of
                        // StringComparison.CurrentCulture.
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                            , NetNotesConfigurationSettings.ContentRegistryKey
                                                            , NetNotesConstants.DefaultSearchMatchOptions
                                                            , _defaultSearchMatchOptions.ToString());
                    }
                }
                return _defaultSearchMatchOptions;
            }
            set
            {
                // Cached and written as given, with no check against the StringComparison members.
                _defaultSearchMatchOptions = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey
                                                    , NetNotesConfigurationSettings.ContentRegistryKey
                                                    , NetNotesConstants.DefaultSearchMatchOptions
                                                    , value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the content medium size
        /// </summary>
        public static int ContentMediumSize
        {
            get
            {
                if (_contentMediumSize < 0)
                {
                    // Reads from the content key. "150" becomes 150 and is cached.
                    String contentMediumSize = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ContentMediumSize);
                    // The default is 100. A negative stored value is re-read on every get because
                    // of the < 0 check.
                    _contentMediumSize = 100;
                    if (contentMediumSize != null && contentMediumSize.Length > 0)
                    {
                        try
                        {
                            _contentMediumSize = Int32.Parse(contentMediumSize);
                        }
                        catch
                        {
                            // Unparsable text such as "medium" is replaced with 100, and the
                            // registry is repaired.
                            _contentMediumSize = 100;
                            RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ContentMediumSize, _contentMediumSize.ToString());
                        }
                    }
                    else
                    {
                        // Missing text stores "100" on the first get.
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ContentMediumSize, _contentMediumSize.ToString());
                    }
                }
                return _contentMediumSize;
            }
            set
            {
                // No range check is made. 0 is cached, while a negative value is written and read
                // again on the next get.
                _contentMediumSize = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ContentMediumSize, value.ToString());
            }
        }

        /// <summary>
        /// Gets and sets the script tag indicator
        /// </summary>
        public static string ScriptTagIndicator
        {
            get
            {
                // The tag and attribute indicators are not cached; every get reads the registry,
                // and writes the default when the value is missing.
                String scriptTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ScriptTagIndicator);
                if (scriptTagIndicator == null || scriptTagIndicator.Length == 0)
                {
                    // Yes by default, so script tags are stripped unless the user opts out.
                    scriptTagIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ScriptTagIndicator, scriptTagIndicator);
                }
                return scriptTagIndicator;
            }
            // The setter only writes the registry; there is no field to update, and the next get
            // picks up the new value.
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ScriptTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the object tag indicator
        /// </summary>
        public static string ObjectTagIndicator
        {
            get
            {
                // Same uncached read-and-default pattern as the script indicator, with Yes as the
                // default.
                String objectTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ObjectTagIndicator);
                if (objectTagIndicator == null || objectTagIndicator.Length == 0)
                {
                    objectTagIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ObjectTagIndicator, objectTagIndicator);
                }
                return objectTagIndicator;
            }
            set
            {
                // Writes only the registry, so the next get and the next HtmlTagsToBeRemoved call
                // see the new value.
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ObjectTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the noscript tag indicator
        /// </summary>
        public static string NoscriptTagIndicator
        {
            get
            {
                // Defaults to Yes, like the script and object indicators.
                String noscriptTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.NoscriptTagIndicator);
                if (noscriptTagIndicator == null || noscriptTagIndicator.Length == 0)
                {
                    noscriptTagIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.NoscriptTagIndicator, noscriptTagIndicator);
                }
                return noscriptTagIndicator;
            }
            set
            {
                // Registry-only write. Because nothing is cached, the change takes effect on the
                // next read.
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.NoscriptTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the embed tag indicator
        /// </summary>
        public static string EmbedTagIndicator
        {
            get
            {
                // Defaults to Yes. The embed flag is read fresh on every call.
                String embedTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.EmbedTagIndicator);
                if (embedTagIndicator == null || embedTagIndicator.Length == 0)
                {
                    embedTagIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.EmbedTagIndicator, embedTagIndicator);
                }
                return embedTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.EmbedTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the iframe tag indicator
        /// </summary>
        public static string IframeTagIndicator
        {
            get
            {
                // Defaults to Yes. It is the last of the five tag indicators that do, and the tag
                // indicators after it default to No.
                String iframeTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.IframeTagIndicator);
                if (iframeTagIndicator == null || iframeTagIndicator.Length == 0)
                {
                    iframeTagIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.IframeTagIndicator, iframeTagIndicator);
                }
                return iframeTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.IframeTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the frame tag indicator
        /// </summary>
        public static string FrameTagIndicator
        {
            get
            {
                String frameTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.FrameTagIndicator);
                if (frameTagIndicator == null || frameTagIndicator.Length == 0)
                {
                    // No by default: frame tags are kept unless the user enables stripping.
                    frameTagIndicator = NetNotesConstants.No;
                    // Writing No on the first read leaves an explicit choice in the registry for
                    // this tag after the first HtmlTagsToBeRemoved call.
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.FrameTagIndicator, frameTagIndicator);
                }
                return frameTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.FrameTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the frameset tag indicator
        /// </summary>
        public static string FramesetTagIndicator
        {
            get
            {
                // Defaults to No, like the frame indicator.
                String framesetTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.FramesetTagIndicator);
                if (framesetTagIndicator == null || framesetTagIndicator.Length == 0)
                {
                    framesetTagIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.FramesetTagIndicator, framesetTagIndicator);
                }
                return framesetTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.FramesetTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the link tag indicator
        /// </summary>
        public static string LinkTagIndicator
        {
            get
            {
                // Defaults to No, so link joins the removal list only when the stored text equals
                // NetNotesConstants.Yes exactly.
                String linkTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.LinkTagIndicator);
                if (linkTagIndicator == null || linkTagIndicator.Length == 0)
                {
                    linkTagIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.LinkTagIndicator, linkTagIndicator);
                }
                return linkTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.LinkTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the style tag indicator
        /// </summary>
        public static string StyleTagIndicator
        {
            get
            {
                // Defaults to No. This style tag flag is separate from the style attribute flag
                // further down.
                String styleTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.StyleTagIndicator);
                if (styleTagIndicator == null || styleTagIndicator.Length == 0)
                {
                    styleTagIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.StyleTagIndicator, styleTagIndicator);
                }
                return styleTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.StyleTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the meta tag indicator
        /// </summary>
        public static string MetaTagIndicator
        {
            get
            {
                // Defaults to No and is written back on first read, like the other No-default
                // tags.
                String metaTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.MetaTagIndicator);
                if (metaTagIndicator == null || metaTagIndicator.Length == 0)
                {
                    metaTagIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.MetaTagIndicator, metaTagIndicator);
                }
                return metaTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.MetaTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the param tag indicator
        /// </summary>
        public static string ParamTagIndicator
        {
            get
            {
                // Defaults to No. The param flag is read fresh on every call, with no cache.
                String paramTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ParamTagIndicator);
                if (paramTagIndicator == null || paramTagIndicator.Length == 0)
                {
                    paramTagIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ParamTagIndicator, paramTagIndicator);
                }
                return paramTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ParamTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the doctype tag indicator
        /// </summary>
        public static string DoctypeTagIndicator
        {
            get
            {
                // Defaults to No. Doctype is the last indicator HtmlTagsToBeRemoved checks, so its
                // name ends the list when enabled.
                String doctypeTagIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.DoctypeTagIndicator);
                if (doctypeTagIndicator == null || doctypeTagIndicator.Length == 0)
                {
                    doctypeTagIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.DoctypeTagIndicator, doctypeTagIndicator);
                }
                return doctypeTagIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.DoctypeTagIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the style attribute indicator
        /// </summary>
        public static string StyleAttrIndicator
        {
            get
            {
                // Attribute indicators follow the same uncached read-and-default pattern as the
                // tag indicators.
                String styleAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.StyleAttrIndicator);
                if (styleAttrIndicator == null || styleAttrIndicator.Length == 0)
                {
                    // Style, id and class attributes are kept by default; the event-handler
                    // attributes below default to Yes.
                    styleAttrIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.StyleAttrIndicator, styleAttrIndicator);
                }
                return styleAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.StyleAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the id attribute indicator
        /// </summary>
        public static string IdAttrIndicator
        {
            get
            {
                // Defaults to No, like the style attribute.
                String idAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.IdAttrIndicator);
                if (idAttrIndicator == null || idAttrIndicator.Length == 0)
                {
                    idAttrIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.IdAttrIndicator, idAttrIndicator);
                }
                return idAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.IdAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the class attribute indicator
        /// </summary>
        public static string ClassAttrIndicator
        {
            get
            {
                // Defaults to No. Class, id and style are the three attribute indicators with that
                // default.
                String classAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ClassAttrIndicator);
                if (classAttrIndicator == null || classAttrIndicator.Length == 0)
                {
                    classAttrIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ClassAttrIndicator, classAttrIndicator);
                }
                return classAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ClassAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the onload attribute indicator
        /// </summary>
        public static string OnloadAttrIndicator
        {
            get
            {
                String onloadAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnloadAttrIndicator);
                if (onloadAttrIndicator == null || onloadAttrIndicator.Length == 0)
                {
                    // Yes by default, so onload handlers are stripped from imported pages.
                    onloadAttrIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnloadAttrIndicator, onloadAttrIndicator);
                }
                return onloadAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnloadAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the onclick attribute indicator
        /// </summary>
        public static string OnclickAttrIndicator
        {
            get
            {
                // With Yes as the default here and for onload, onscroll and the four mouse
                // attributes, a first HtmlAttributesToBeRemoved call lists seven attributes.
                String onclickAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnclickAttrIndicator);
                if (onclickAttrIndicator == null || onclickAttrIndicator.Length == 0)
                {
                    onclickAttrIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnclickAttrIndicator, onclickAttrIndicator);
                }
                return onclickAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnclickAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the onscroll attribute indicator
        /// </summary>
        public static string OnscrollAttrIndicator
        {
            get
            {
                // Defaults to Yes. The onscroll flag is read from the content key on every call.
                String onscrollAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnscrollAttrIndicator);
                if (onscrollAttrIndicator == null || onscrollAttrIndicator.Length == 0)
                {
                    onscrollAttrIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnscrollAttrIndicator, onscrollAttrIndicator);
                }
                return onscrollAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnscrollAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the onmouseout attribute indicator
        /// </summary>
        public static string OnmouseoutAttrIndicator
        {
            get
            {
                // Defaults to Yes, like the other mouse attribute indicators that follow.
                String onmouseoutAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseoutAttrIndicator);
                if (onmouseoutAttrIndicator == null || onmouseoutAttrIndicator.Length == 0)
                {
                    onmouseoutAttrIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseoutAttrIndicator, onmouseoutAttrIndicator);
                }
                return onmouseoutAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseoutAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the onmouseover attribute indicator
        /// </summary>
        public static string OnmouseoverAttrIndicator
        {
            get
            {
                String onmouseoverAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseoverAttrIndicator);
                if (onmouseoverAttrIndicator == null || onmouseoverAttrIndicator.Length == 0)
                {
                    onmouseoverAttrIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseoverAttrIndicator, onmouseoverAttrIndicator);
                }
                return onmouseoverAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseoverAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the onmouseup attribute indicator
        /// </summary>
        public static string OnmouseupAttrIndicator
        {
            get
            {
                String onmouseupAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseupAttrIndicator);
                if (onmouseupAttrIndicator == null || onmouseupAttrIndicator.Length == 0)
                {
                    onmouseupAttrIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseupAttrIndicator, onmouseupAttrIndicator);
                }
                return onmouseupAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmouseupAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the onmousedown attribute indicator
        /// </summary>
        public static string OnmousedownAttrIndicator
        {
            get
            {
                String onmousedownAttrIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmousedownAttrIndicator);
                if (onmousedownAttrIndicator == null || onmousedownAttrIndicator.Length == 0)
                {
                    onmousedownAttrIndicator = NetNotesConstants.Yes;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmousedownAttrIndicator, onmousedownAttrIndicator);
                }
                return onmousedownAttrIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.OnmousedownAttrIndicator, value);
            }
        }

        /// <summary>
        /// Gets and sets the ShowAttachmentsList attribute indicator
        /// </summary>
        public static string ShowAttachmentsListIndicator
        {
            get
            {
                // Read from the content key on every get, with No as the default written back.
                String showAttachmentsListIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ShowAttachmentsListIndicator);
                if (showAttachmentsListIndicator == null || showAttachmentsListIndicator.Length == 0)
                {
                    // This indicator is kept here but is not used by HtmlTagsToBeRemoved or
                    // HtmlAttributesToBeRemoved.
                    showAttachmentsListIndicator = NetNotesConstants.No;
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ShowAttachmentsListIndicator, showAttachmentsListIndicator);
                }
                return showAttachmentsListIndicator;
            }
            set
            {
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.ContentRegistryKey, NetNotesConstants.ShowAttachmentsListIndicator, value);
            }
        }

        #endregion

        /// <summary>
        /// No cache: each get reads the registry. 20 is the default for a missing or unparsable
        /// value, and the default is written back.
        /// </summary>
        public static int NavigatorWidth
        {
            get
            {
                // Reads from the environment key, unlike the content indicators above it.
                string navigatorWidthString = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.NavigatorWidth);
                // The setter does not check the range, so any integer round-trips unchanged.
                int navigatorWidth = 20;
                if (navigatorWidthString != null && navigatorWidthString.Length > 0)
                {
                    try
                    {
                        // " 35 " parses to 35, because Int32.Parse allows surrounding whitespace,
                        // while "35px" fails and falls back to 20. A stored -5 is returned as -5,
                        // since no marker or cache applies here.
                        navigatorWidth = Int32.Parse(navigatorWidthString);
                    }
                    catch
                    {
                        navigatorWidth = 20;
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.NavigatorWidth, navigatorWidth.ToString());
                    }
                }
                else
                {
                    navigatorWidth = 20;
                    // A missing value stores "20", so the registry holds an explicit width after
                    // the first get.
                    RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.NavigatorWidth, navigatorWidth.ToString());
                }
                return navigatorWidth;
            }
            set
            {
                // Writes only the registry. With no field to update, the next get returns the new
                // width by reading it back.
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.NavigatorWidth, value.ToString());
            }
        }
#endregion

        #region public Methos

        /// <summary>
        /// Gets the pipe separated list of HTML tags to be removed
        /// </summary>
        public static string HtmlTagsToBeRemoved
        {
            // Each indicator get may hit the registry, so one call performs up to twelve reads
            // and, on first use, writes the defaults.
            get
            {
                // Built fresh on each call and never cached, so a change to any indicator shows up
                // on the next call.
                StringBuilder htmlTagsToBeRemoved = new StringBuilder();
                // The comparison is exact and case-sensitive, so any value other than
                // NetNotesConstants.Yes, such as "yes", counts as off.
                if (ScriptTagIndicator == NetNotesConstants.Yes)
                {
                    // Every entry is prefixed with the separator, and the leading one is removed
                    // at the end. With script and iframe enabled the result is "script|iframe",
                    // assuming the constants are those words and HtmlPipe is "|".
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.ScriptTag);
                }

                // Each check calls an indicator getter, which may write that indicator's default
                // on first use.
                if (ObjectTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.ObjectTag);
                }

                if (NoscriptTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.NoscriptTag);
                }

                if (EmbedTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.EmbedTag);
                }

                if (IframeTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.IframeTag);
                }

                // Frame and the tags after it default to No. When no indicator has been stored
                // yet, only the five Yes-default tags appear.
                if (FrameTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.FrameTag);
                }
                if (FramesetTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.FramesetTag);
                }
                if (LinkTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.LinkTag);
                }
                if (StyleTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.StyleTag);
                }
                if (MetaTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.MetaTag);
                }
                if (ParamTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.ParamTag);
                }
                if (DoctypeTagIndicator == NetNotesConstants.Yes)
                {
                    htmlTagsToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.DoctypeTag);
                }

                // When no tag is enabled the result is the empty string, never null.
                string htmlTags = string.Empty;
                if (htmlTagsToBeRemoved.Length > 0)
                {
                    // Removes only the first separator. This is safe because the length check
                    // guarantees at least one "pipe + tag" entry was appended.
                    htmlTagsToBeRemoved.Remove(0, NetNotesConstants.HtmlPipe.Length);
                    // The string is produced only after the leading separator is gone, so it
                    // starts directly with the first enabled name.
                    htmlTags = htmlTagsToBeRemoved.ToString();
                }

                return htmlTags;
            }
        }

        /// <summary>
        /// Gets the pipe separated list of HTML attributes to be removed
        /// </summary>
        public static string HtmlAttributesToBeRemoved
        {
            // Same pattern as HtmlTagsToBeRemoved: the leading separator is added per entry, and
            // the first one is trimmed.
            get
            {
                // Calls ten attribute getters, each of which reads the registry. One call
                // therefore performs ten reads and may write defaults on first use.
                StringBuilder htmlAttributesToBeRemoved = new StringBuilder();
                // The attribute order here decides the order in the output string: events first,
                // then class, id, style, then mouse events.
                if (OnloadAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.OnloadAttr);
                }

                if (OnclickAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.OnclickAttr);
                }

                if (OnscrollAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.OnscrollAttr);
                }

                // Class, id and style default to No. With fresh settings the output holds the
                // three event attributes and the four mouse attributes, seven names in all.
                if (ClassAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.ClassAttr);
                }
                if (IdAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.IdAttr);
                }
                if (StyleAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.StyleAttr);
                }
                if (OnmouseoutAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.OnmouseoutAttr);
                }
                if (OnmouseoverAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.OnmouseoverAttr);
                }
                if (OnmouseupAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.OnmouseupAttr);
                }
                if (OnmousedownAttrIndicator == NetNotesConstants.Yes)
                {
                    htmlAttributesToBeRemoved.Append(NetNotesConstants.HtmlPipe + NetNotesConstants.OnmousedownAttr);
                }

                // The result is empty, not null, when no attribute is enabled.
                string htmlAttributes = string.Empty;
                if (htmlAttributesToBeRemoved.Length > 0)
                {
                    // With only onload enabled, the builder holds the pipe followed by the onload
                    // name, and trimming leaves just the name.
                    htmlAttributesToBeRemoved.Remove(0, NetNotesConstants.HtmlPipe.Length);
                    htmlAttributes = htmlAttributesToBeRemoved.ToString();
                }
                return htmlAttributes;
            }
        }
        #endregion

        /// <summary>
        /// Gets and sets the flag whether the splash screen stays on top
        /// </summary>
        public static string SplashTopMostIndicator
        {
            get
            {
                // Cached once it has a value. Null or empty triggers a reload, and the default Yes
                // is written if the value is still missing.
                if (_splashTopMostIndicator == null || _splashTopMostIndicator.Length == 0)
                {
                    // Reads from the environment key. Any non-empty text is cached.
                    _splashTopMostIndicator = RegistryManager.RetrieveRegistry(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.SplashTopMostIndicator);
                    if (_splashTopMostIndicator == null || _splashTopMostIndicator.Length == 0)
                    {
                        _splashTopMostIndicator = NetNotesConstants.Yes;
                        RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.SplashTopMostIndicator, _splashTopMostIndicator);
                    }
                }
                return _splashTopMostIndicator;
            }
            set
            {
                // Caches and writes the given text. An empty value sends the next get back to the
                // registry, which then stores Yes.
                _splashTopMostIndicator = value;
                RegistryManager.PersistRegistryChange(NetNotesConfigurationSettings.WindowsBaseKey, NetNotesConfigurationSettings.EnvironmentRegistryKey, NetNotesConstants.SplashTopMostIndicator, value);
            }
        }
    }
}
