// Stand-in for Odin Inspector's attributes (Sirenix.OdinInspector, a Unity editor plug-in): they
// only shape the editor's inspector, so here they carry nothing.
using System;

namespace Sirenix.OdinInspector
{
    public enum InfoMessageType
    {
        None,
        Info,
        Warning,
        Error
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class IndentAttribute : Attribute
    {
        /// <summary>
        /// Every constructor here ignores its arguments, unlike Odin's attributes, which store them
        /// for the inspector.
        /// </summary>
        public IndentAttribute(int indentLevel = 1)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class InfoBoxAttribute : Attribute
    {
        public InfoBoxAttribute(string message, InfoMessageType infoMessageType = InfoMessageType.Info)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class HideIfAttribute : Attribute
    {
        public HideIfAttribute(string condition)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition)
        {
        }
    }
}
