// Stand-in for the front host's plug-in API: only the types and members that the plug-ins call.
using System;

namespace Resto.Front.Api.Attributes
{
    /// <summary>
    /// The licence module that the host checks for the plug-in; the host's part, not the plug-in's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}
