// Stand-in for Crystal Reports (CrystalDecisions.*), a report engine that cannot be had here.
// The service files only import these namespaces; nothing of the engine is called.
namespace CrystalDecisions.Shared { }
namespace CrystalDecisions.CrystalReports.Engine { }
