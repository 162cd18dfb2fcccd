/*
 * Stand-in for CrystalDecisions.Shared (ExportOptions, RequestContext) of the Crystal Reports runtime:
 * the code names them only as types.
 */
namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}
