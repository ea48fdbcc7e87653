namespace BrataRen.Framework.Core.App.VersionTracker
{
	/// <summary>
	/// Backup comes before Migrate, so Rollback has a saved state to return to when Migrate returns
	/// false.
	/// </summary>
	public interface IVersionChangeMigrator
	{
		// NOTE: Migrator version control
		string FromVersion 	{ get; }
		string ToVersion 	{ get; }
		
		// NOTE: Key of the migrator
		string MigratorKey 	{ get; }

		// NOTE: Backup the old version configuration
		void Backup();

		// NOTE: Migrate Phases
		bool Migrate();
		// NOTE: Rollback if migration fails
		void Rollback();

		// NOTE: Self destruct
		void Destroy();
    }

}
