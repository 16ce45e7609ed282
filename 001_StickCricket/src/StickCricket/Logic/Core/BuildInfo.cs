/*
 * IsSubmissionBuild is a constant true; it reads no setting or state.
 */
namespace StickCricket.Logic.Core
{
    public static class BuildInfo
    {
        public static bool IsSubmissionBuild
        {
            get{return true;}
        }
    }
}
