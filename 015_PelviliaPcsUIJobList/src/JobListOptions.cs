/*
 * Declares JobListOptions, an empty class with no members.
 */
namespace Pelvilia.Pcs.UI.JobList
{
    public class JobListOptions
    {
    }
}
