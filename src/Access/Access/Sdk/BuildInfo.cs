/*
 * Holds build metadata as compile-time constants: source-control state, commit hashes, build
 * number, and default and fallback version parts.
 */
namespace Access.Sdk
{
    internal class BuildInfo
    {
        public class BuildConstants
        {
            /// <summary>
            /// IsDirty and IsDirtyText carry the same flag as a bool and as a string. Const values
            /// are copied into callers at compile time, so changing them requires rebuilding
            /// dependent code.
            /// </summary>
            public const bool IsDirty = true;
            public const string IsDirtyText = "true";
            public const string Branch = "remotes/origin/master";

            public const string ShortHash = "3b5056d3b";
            public const string FullHash = "3b5056d3bd6a07e56cc8e2478741593c7fd46dfc";
            public const string BuildNumber = "11553";
            public const string Tag = "";
            public const string Suffix = "";

            public class DefaultSettings
            {
                public const string Major = "0";
                public const string Minor = "0";
                /// <summary>
                /// This duplicates BuildConstants.BuildNumber as a separate constant, so edits must
                /// keep both in step.
                /// </summary>
                public const string BuildNumber = "11553";
                public const string Label = "";
                public const string Suffix = "";
                public const string Channel = "Default";
            }

            public class VersionFallback
            {
                public const string Major = "0";
                public const string Minor = "0";
                public const string Revision = "0";
            }
        }
    }
}
