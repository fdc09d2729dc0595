#pragma warning disable
namespace Resto.Front.Api.MENA.KdsTopItemsPlugin
{
    [global::System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.7.115.8147")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
#if !COMPILED_BY_NBGV_AS_A_DLL
    internal
#endif
    static class ThisAssembly
    {
        /// <summary>The short version of the assembly version (i.e. &lt;major&gt;.&lt;minor&gt;).</summary>
        internal const string ShortVersion = "0.0";
        /// <summary>The value of the System.AssemblyName attribute for the assembly.</summary>
        internal const string AssemblyName = "Resto.Front.Api.MENA.KdsTopItemsPlugin";
        /// <summary>The value of the System.Reflection.AssemblyTitleAttribute attribute for the assembly.</summary>
        internal const string AssemblyTitle = "Resto.Front.Api.MENA.KdsTopItemsPlugin";
        /// <summary>The version string used at build time.</summary>
        internal const string AssemblyVersion = "0.0.0.0";
        /// <summary>The value of the System.Reflection.AssemblyFileVersionAttribute attribute for the assembly.</summary>
        internal const string AssemblyFileVersion = "0.0.3.53082";
        /// <summary>The value of the System.Reflection.AssemblyInformationalVersionAttribute attribute for the assembly.</summary>
        internal const string AssemblyInformationalVersion = "0.0.3+cf5ac3415f";
        /// <summary>The value of the MSBuild project's Configuration property.</summary>
        internal const string AssemblyConfiguration = "Release";
        /// <summary>The full commit hash used at build time, if it was built in a public repo; <c>null</c> otherwise.</summary>
        internal const string GitCommitId = "cf5ac3415f7d5ab5b942afef05af99ff0550762c";
        /// <summary>The date of the commit identified by <see cref="GitCommitId"/>.</summary>
        internal static readonly global::System.DateTime GitCommitDate = new global::System.DateTime(638932739990000000L, global::System.DateTimeKind.Utc);
        /// <summary>The author date of the commit identified by <see cref="GitCommitId"/>.</summary>
        internal static readonly global::System.DateTime GitCommitAuthorDate = new global::System.DateTime(638932739990000000L, global::System.DateTimeKind.Utc);
        /// <summary>A boolean value indicating whether the assembly was built from a clean git repo with all committed changes.</summary>
        internal const bool IsPublicRelease = true;
        /// <summary>A boolean value indicating whether the assembly is for a prerelease.</summary>
        internal const bool IsPrerelease = false;
        /// <summary>The root namespace used for the project.</summary>
        internal const string RootNamespace = "Resto.Front.Api.MENA.KdsTopItemsPlugin";
    }
}
#pragma warning restore
