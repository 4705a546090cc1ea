/*
 * Brings stored data up to the current schema version by running lists of migration steps keyed by
 * version. Migrate reads DBVersion from Configuration, keeps the Migrations entries whose version
 * is at or above it, and awaits each step of each entry in turn. Any false result or exception
 * stops the run. After each fully successful entry, DBVersion advances to the next kept key, and
 * after all of them to the current version, so a failed run resumes at the failing entry next
 * time. The steps rework building accesses, card systems, readers, app state and wallet settings
 * through ManagerRegistry.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.BL.Models;
using Messages;
using AccessUtilities;

namespace Platform
{
    /// <summary>
    /// This class contains the methods to migrate the database and shared preferences to the next version
    /// </summary>
    public static partial class DatabaseMigrator
    {
        /// <summary>
        /// Migrate compares against and finally stores the same "1.0.5" literal, so both must
        /// change together.
        /// </summary>
        public const string CurrentVersion = "1.0.5";
        private const string InitialVersion = "1.0.0";


        /// <summary>
        /// Returns whether the migration version is equal to or newer than the database version
        /// </summary>
        private static bool IsNewerOrEqual(string dbVersion, string currentMigration) {
            // Both strings are parsed by System.Version, so "1.0.10" ranks above "1.0.9". A null
            // or malformed string throws here, which Migrate's catch turns into false.
            var dbV = new Version(dbVersion);
            var mgV = new Version(currentMigration);
            return (mgV.CompareTo(dbV) >= 0);
        }

        /// <summary>
        /// Passes 1.0.0 as the base and the stored DBVersion as the value checked, so this holds
        /// when DBVersion is 1.0.0 or later. For example, "0.9" gives false, and Migrate returns
        /// false without running any step.
        /// </summary>
        private static bool CanMigrate()
        {
            var dbVersion = Configuration.Get().DBVersion;
            return (IsNewerOrEqual("1.0.0", dbVersion) );
        }

        /// <summary>
        /// Migrate the database to the next version
        /// </summary>
        public static async Task<bool> Migrate()
        {
            try
            {
                if (!CanMigrate())
                {

                    return false;
                }
                var dbVersion = Configuration.Get().DBVersion;


                // Skip migration if the database is already up to date
                if ("1.0.5".Equals(dbVersion))
                {

                    return true;
                }




                // Keys are taken in the dictionary's enumeration order and only filtered, not
                // sorted. Steps run in that order, and DBVersion advances along it.
                var migrations = Migrations.Keys.ToList();


                var sortedMigrations = new List<String>();
                foreach (var migration in migrations)
                {
                    // A key equal to the stored version is kept. With DBVersion "1.0.0", the
                    // "1.0.0" entry (ResetAppState) runs again, which is how an entry that failed
                    // before gets retried.
                    if (IsNewerOrEqual(dbVersion, migration))
                    {
                        sortedMigrations.Add(migration);
                    }
                }


                var valid = true;
                for (var i = 0; i < sortedMigrations.Count; i++)
                {
                    var sortedMigration = sortedMigrations.ElementAt(i);
                    var actions = Migrations[sortedMigration];
                    for (var j = 0; j < actions.Count; j++)
                    {
                        // The && short-circuits, so no step of this entry runs after one returns
                        // false. The break leaves only the inner loop; the else branch below
                        // leaves the outer one.
                        valid = valid && await actions[j]();
                        if (!valid)
                        {
                            break;
                        }
                    }

                    if (valid)
                    {
                        // DBVersion is set to the next kept key, not the one just finished, so a
                        // later failure leaves it pointing at the failing entry. For keys A, B and
                        // C: after A succeeds, DBVersion becomes B; if B then fails, it stays B.
                        if((i+1) < sortedMigrations.Count()) {
                            Configuration.Get().DBVersion = sortedMigrations.ElementAt(i + 1);
                        }

                    }
                    else
                    {
                        break;
                    }
                }

                if (valid)
                {

                    // Reached only when every kept entry succeeded. The last entry never advances
                    // DBVersion inside the loop, so this line covers it.
                    Configuration.Get().DBVersion = "1.0.5";
                }


                return valid;

            }
            catch (Exception ex)
            {
                // An exception leaves DBVersion at whatever value the loop last stored, so the
                // next run restarts from there.
                Console.WriteLine("Migration failed: " + ex.Message + "\n" + ex.StackTrace);
                return false;
            }


        }


        /// <summary>
        /// Migrate the sqlite database from v1 to v2
        /// </summary>
        private static Task<bool> MigrateToDbV2()
        {
            // The three tables migrate in this order. An exception in one skips the rest without
            // undoing the earlier ones, and the step reports false.
            try
            {

                // Migrate all the tables
                ManagerRegistry.BuildingAccesses.MigrateToDBv2();
                ManagerRegistry.CardSystems.MigrateToDBv2();
                ManagerRegistry.Readers.MigrateToDBv2();
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Migrate the license status of the building accesses
        /// </summary>
        private static Task<bool> MigrateLicenseStatus()
        {
            try
            {

              
                ManagerRegistry.BuildingAccesses.MigrateLicenseStatusForBuildingAccess();

            }

            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Reset the stored app state
        /// </summary>
        private static Task<bool> ResetAppState()
        {
            try
            {
                // The state has to be read before Delete so it can be written back; the round trip
                // stores it anew through Set.
                var state = AppState.Get();
                AppState.Delete();

                AppState.Set(state);

            }
            catch (Exception ex)
            {

                Console.WriteLine(LogMessages.Dw() + ex.Message + LogMessages.DW() + ex.StackTrace);
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }


        private static async Task<bool> DeleteAllReaders()
        {
            try
            {

                // Empties the reader store. The final step of the same migration entry syncs
                // building accesses again, which stores readers anew.
                await ManagerRegistry.Readers.DeleteAllAsync();

            }

            catch (Exception ex)
            {
                Console.WriteLine(LogMessages.DX() + ex.Message + LogMessages.DW() + ex.StackTrace);
                return false;
            }

            return true;
        }

        private static async Task<bool> CreateWalletSettings()
        {
            try
            {

                var list = ManagerRegistry.BuildingAccesses.GetAll();

              
                foreach (var building in list) {

                    // Buildings that already have a setting keep it, so rerunning this step after
                    // a partial failure adds only the missing ones.
                    var setting = ManagerRegistry.WalletCredentialSettings.Get(building.ID); 

                    //  if already is created
                    if (setting != null)
                    {
                        continue;

                    }


                    // A new setting copies the app-wide Configuration values, so each building
                    // starts from the current global behavior.
                    setting = new WalletCredentialSetting()
                    {

                        IsShakeToOpen = Configuration.Get().ShakeBackground,
                        AntiPassbackValue = Configuration.Get().ReopenDoor,
                        AccessFeedbackValue = (AccessFeedbackType)Configuration.Get().BackgroundAcessFeedback,
                        AutoAuthenticateStatusValue = Configuration.Get().getAuthMode(),
                        BuildingAccessKey = building.ID
                    };
                    await ManagerRegistry.WalletCredentialSettings.Set(setting);

                }
               

            }

            catch (Exception ex)
            {
                Console.WriteLine(LogMessages.DY() + ex.Message + LogMessages.DW() + ex.StackTrace);
                return false;
            }
            return true;

        }

        private static async Task<bool> StartBackgroundWork()
        {
            // Returns true once the awaited Forget call completes; the outcome of SyncAll is not
            // inspected here, so it does not decide whether the migration succeeds.
            await Task.Run(RunInBackground).Forget();
            return true;
        }

        /// <summary>
        /// Syncs the building accesses again, which stores their readers anew after DeleteAllReaders.
        /// </summary>
        private static async Task RunInBackground()
        {
            await ManagerRegistry.BuildingAccesses.SyncAll();
        }

        /// <summary>
        /// Stores for each user the wallet setting merged from the stored one and the one their
        /// company sent.
        /// </summary>
        private static async Task<bool> SyncUserWalletSettings()
        {
            try
            {
                // Stops at the first user that throws; settings already stored for earlier users
                // stay. A user without a company passes null as the company setting.
                foreach (var user in ManagerRegistry.Users.GetAll())
                {
                    await ManagerRegistry.WalletSettings.Set(WalletSettingHelper.doLogicWalletSetting(user.ID, user.Company?.WalletSetting));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
            return true;
        }






        /// <summary>
        /// Each key is parsed by System.Version and must be unique, because a duplicate makes the
        /// initializer's Add throw when the class is first used. The steps of a list run in order.
        /// In the last list, readers are deleted before StartBackgroundWork syncs building accesses
        /// again. ResetAppState is listed under two keys.
        /// </summary>
        private static readonly IDictionary<string, IList<Func<Task<bool>>>> Migrations = new Dictionary<string, IList<Func<Task<bool>>>>
            {
        { "1.0.0",
          new List<Func<Task<bool>>>
          {
                    ResetAppState
          }
        },
        { LogMessages.aU(),
          new List<Func<Task<bool>>>
          {
                    MigrateToDbV2
          }
        },

        { LogMessages.au(),
          new List<Func<Task<bool>>>
          {
                    MigrateLicenseStatus
          }
        },

        { LogMessages.aV(),
          new List<Func<Task<bool>>>
          {
                    ResetAppState
          }
        },

              { LogMessages.av(),
          new List<Func<Task<bool>>>
          {
                 DeleteAllReaders,
                 SyncUserWalletSettings,
                 CreateWalletSettings,
                 StartBackgroundWork
          }
        }



        };


    }

}
