using System;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Build metadata written at build time by Nerdbank.GitVersioning from the repository state, so
/// hand edits here are replaced on the next build.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Nerdbank.GitVersioning.Tasks", "3.7.115.8147")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
internal static class ThisAssembly {
    /// <summary>
    /// The version of the source at which the build happened.
    /// </summary>
    internal const string GitCommitId = "ccb573500b093fa5b61e29bd274410014acd4ecb";
    /// <summary>
    /// The commit date of the source at which the build happened.
    /// </summary>
    internal static readonly global::System.DateTime GitCommitDate = new System.DateTime(639011412540000000, DateTimeKind.Utc);
    /// <summary>
    /// The commit date of the source at which the build happened.
    /// </summary>
    internal static readonly global::System.DateTime GitCommitAuthorDate = new System.DateTime(639011412540000000, DateTimeKind.Utc);
    /// <summary>
    /// Indicates whether this build is a public release.
    /// </summary>
    internal const bool IsPublicRelease = true;
    /// <summary>
    /// Indicates whether this build is considered a "pre-release" build.
    /// </summary>
    internal const bool IsPrerelease = false;
    internal const string AssemblyFileVersion = "1.1.7.52405";
    internal const string AssemblyInformationalVersion = "1.1.7+ccb573500b";
    /// <summary>
    /// AssemblyVersion carries only major and minor, so patch builds share one binding identity;
    /// the file and informational versions carry the patch and commit.
    /// </summary>
    internal const string AssemblyVersion = "1.1.0.0";
    internal const string RootNamespace = "Resto.Front.Api.MENA.DigitalReceipt";
    internal const string AssemblyName = "Resto.Front.Api.MENA.DigitalReceipt";
    internal const string AssemblyTitle = "Resto.Front.Api.MENA.DigitalReceipt";
    internal const string AssemblyConfiguration = "Release";
}
