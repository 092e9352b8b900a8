/*
 * Keeps a typed list of Attachment objects on top of CollectionBase and skips duplicates on Add.
 * Duplicate checks use the list's Contains, and Attachment defines no equality of its own here, so
 * two separate instances with identical fields both get added.
 */
using System;
using System.Collections;

namespace Calterix.NetNotes.Components
{
    public class AttachmentCollection : CollectionBase
    {
        public AttachmentCollection()
        {
        }

        /// <summary>
        /// Copies references only, so both collections share the same Attachment objects.
        /// </summary>
        public AttachmentCollection(AttachmentCollection attachments)
        {
            foreach (Attachment attachment in attachments)
            {
                Add(attachment);
            }
        }

        public void Add(Attachment attachment)
        {
            if (!(Contains(attachment)))
            {
                List.Add(attachment);
            }
        }

        public bool Contains(Attachment attachment)
        {
            return (List.Contains(attachment));
        }

        public void Remove(Attachment attachment)
        {
            if (Contains(attachment))
            {
                List.Remove(attachment);
            }
        }

        public Attachment this[int index]
        {
            get { return (Attachment)List[index]; }
            // The setter bypasses the duplicate check in Add, so an instance already present can
            // end up at a second index.
            set { List[index] = value; }
        }

        /// <summary>
        /// The base check rejects null first, then anything that is not an Attachment is refused,
        /// whether it comes through Add, the indexer or another write to List.
        /// </summary>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);

            if (!(value is Attachment))
            {
                throw new System.ArgumentException("Wrong object type. It has to be a Attachment.");
            }
        }
    }
}
