/*
 * Tests game rules in-process against the Host engine and the game's static services. Each test
 * that touches the engine resets Host and points its storage at a fresh temporary folder before
 * building anything. The tests cover the interstitial cooldown, config merging by id, type-checked
 * persistence, and migration chaining. Console.Error is swapped to capture or silence messages and
 * is restored in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BrataRen.Framework.Services.AdSimulator;
using BrataRen.Framework.Services.Database;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The rules and error paths under the jobs, run in this process (one test at a time: they
    /// share the engine's and the game's static state, so each starts from a reset engine).
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// Advances the engine one frame per call, so time in these tests is counted in frames.
        /// </summary>
        static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Host.Frame();
            }
        }

        static string NewFolder()
        {
            // Each call gives a new empty folder, so stored data never leaks between tests.
            return Directory.CreateTempSubdirectory("rules").FullName;
        }

        [Fact]
        public void InterstitialsKeepTheirInterval()
        {
            Host.Reset();
            Host.PersistentDataPath = NewFolder();
            // A new Contexts keeps entities from earlier tests out of this one.
            Contexts.sharedInstance = new Contexts();
            Play.Scene.BuildGame();
            Frames(120);
            var ads = GameServices.AdManager;
            // An interstitial counts as shown while the simulator's full-screen container is
            // active.
            Func<bool> interstitialShown = () => AdSimulator.Instance.fullScreenAdContainer.activeSelf;

            ads.ShowInterstitialWithRules();
            Assert.True(interstitialShown());
            AdSimulator.Instance.skipWithSuccessButton.onClick.Invoke();
            Frames(120);
            ads.ShowInterstitialWithRules();
            // A request 120 frames after the first is refused, but one after a further 1800 frames
            // (30 * 60) is shown.
            Assert.False(interstitialShown());
            Frames(30 * 60);
            ads.ShowInterstitialWithRules();
            Assert.True(interstitialShown());
        }

        [Fact]
        public void ConfigsMergeByIdKeepTheFirstValueAndSkipUnknownComponents()
        {
            Host.Reset();
            Host.ResourcesPath = NewFolder();
            Directory.CreateDirectory(Path.Combine(Host.ResourcesPath, "Data"));
            // Both files define id "a". First has Health 2 and an unknown component; Second has
            // Health 5 and Breakable.
            File.WriteAllText(Path.Combine(Host.ResourcesPath, "Data", "First.json"), "{\"a\": {\"Health\": {\"value\": 2}, \"Unknown\": {}}}");
            File.WriteAllText(Path.Combine(Host.ResourcesPath, "Data", "Second.json"), "{\"a\": {\"Health\": {\"value\": 5}, \"Breakable\": {}}}");
            Contexts.sharedInstance = new Contexts();
            TextWriter error = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                ConfigManager.LoadFile("Data/First");
                ConfigManager.LoadFile("Data/Second");
                // Looked up inside the try block so its error message lands in the captured log.
                Assert.Null(ConfigManager.GetConfigEntity("missing"));
            }
            finally
            {
                Console.SetError(error);
                // Restores the default Resources folder under the build output for later tests.
                Host.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
            }
            ConfigEntity entity = ConfigManager.GetConfigEntity("a");
            // The first file's Health 2 wins over 5, Breakable from the second file is still
            // merged, and the unknown component is skipped without failing the load.
            Assert.Equal(2, entity.health.value);
            Assert.True(entity.isBreakable);
            Assert.Contains("Health component is already added to a config!", log.ToString());
            Assert.Contains("There is no config entity for id missing!", log.ToString());
        }

        [Fact]
        public void StoredValuesComeBackOnlyAsTheTypeTheyWereStoredAs()
        {
            Host.Reset();
            Host.PersistentDataPath = NewFolder();
            PersistencyService db = new PersistencyService(new IDataStoreAdapter[] { new PlayerPrefsAdapter() });
            db.Awake();
            // Only the level int is written without the third argument; the later string for level
            // passes it.
            db.SetInt("count", 5, true);
            db.SetBool("flag", true, true);
            db.SetInt("level", 1);
            db.SetString("level", "two", true);
            // Count was stored as an int, so reading it as a string gives the default. Likewise,
            // the bool flag reads as int 0.
            Assert.Equal("none", db.GetString("count", "none"));
            Assert.Equal("two", db.GetString("level", "none"));
            Assert.Equal(0, db.GetInt("flag", 0));

            // A new service over the same folder shows the values were saved and keep their types.
            PersistencyService restarted = new PersistencyService(new IDataStoreAdapter[] { new PlayerPrefsAdapter() });
            restarted.Awake();
            Assert.Equal(5, restarted.GetInt("count", 0));
            Assert.True(restarted.GetBool("flag", false));
            Assert.Equal("two", restarted.GetString("level", "none"));
        }

        [Fact]
        public void MigrationsChainFromTheSavedVersionAndStopAtAFailingStep()
        {
            MigrationManager migrations = new MigrationManager("1.0", new List<string>());
            // Steps are registered out of order; Execute chains them by version starting at "1.0":
            // 1.0 to 1.1, then 1.1 to 2.0, then the throwing 2.0 to 3.0 step.
            migrations.AddMigration("1.1", "2.0", data => { ((List<string>)data).Add("1.1>2.0"); return data; });
            migrations.AddMigration("1.0", "1.1", data => { ((List<string>)data).Add("1.0>1.1"); return data; });
            migrations.AddMigration("2.0", "3.0", data => throw new InvalidOperationException("broken step"));
            bool failed = false;
            TextWriter error = Console.Error;
            Console.SetError(new StringWriter());
            object result;
            try
            {
                result = migrations.Execute(() => failed = true);
            }
            finally
            {
                Console.SetError(error);
            }
            // The result is the data after the last successful step, and the failure callback has
            // run.
            Assert.Equal(new[] { "1.0>1.1", "1.1>2.0" }, (List<string>)result);
            Assert.True(failed);
        }
    }
}
