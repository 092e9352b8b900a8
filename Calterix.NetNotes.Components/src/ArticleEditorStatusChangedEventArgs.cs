/*
 * Carries an article editor's status message together with a progress count and its upper bound.
 * The message goes to the base StatusChangedEventArgs constructor, and the two integers are stored
 * without any range check.
 */
using System;
using Calterix.Framework.Resources;

namespace Calterix.NetNotes.Components
{
    public class ArticleEditorStatusChangedEventArgs : StatusChangedEventArgs
    {
        private int _progress = 0;
        private int _progressMax = 0;

        public int Progress
        {
            get { return _progress; }
            set { _progress = value; }
        }

        public int ProgressMax
        {
            get { return _progressMax; }
            set { _progressMax = value; }
        }

        /// <summary>
        /// The parameterless form reports 0 of 100, whereas the field initializers alone would
        /// leave the maximum at 0.
        /// </summary>
        public ArticleEditorStatusChangedEventArgs()
        {
            _progress = 0;
            _progressMax = 100;
        }

        public ArticleEditorStatusChangedEventArgs(string message, int progress, int progressMax)
            : base(message)
        {
            _progress = progress;
            _progressMax = progressMax;
        }
    }
}
