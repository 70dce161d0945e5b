/*
 * Carries two failures at once: the primary one as InnerException and a later one as
 * NestedException. ToString lays both out in one framed text. Serialization round-trips the nested
 * exception under the key NestedException, which GetObjectData writes and the protected
 * constructor reads back, so the two must keep the same key.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security;
using System.Data;

namespace NativeModuleLoading
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Slots are 0 for the type name, 1 for the message, 2 for the primary exception text and 3
        /// for the nested exception text; a missing exception leaves its block empty between the
        /// markers.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }
        public Exception NestedException
        {
            get
            {
                return this._nestedException;
            }
            set
            {
                this._nestedException = value;
            }
        }

        /// <summary>
        /// A null inner exception, nested exception or message each print as empty text; for
        /// example, with no nested exception the nested start and end markers appear with only a
        /// blank line between them.
        /// </summary>
        public override string ToString()
        {
            string innerExceptionText;
            if (this.InnerException != null)
            {
                innerExceptionText = this.InnerException.ToString();
            }
            else
            {
                innerExceptionText = string.Empty;
            }
            string nestedExceptionText;
            if (this.NestedException != null)
            {
                nestedExceptionText = this.NestedException.ToString();
            }
            else
            {
                nestedExceptionText = string.Empty;
            }
            return string.Format(formatString, new object[]
            {
                base.GetType(),
                this.Message ?? string.Empty,
                innerExceptionText,
                nestedExceptionText
            });
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
        }

        private Exception _nestedException;
    }
}
