/*
 * Base class that gives each test a fresh temporary working folder and a reset game. The
 * constructor creates and enters the folder, then calls NewGame, which sets every static field of
 * Data, MissionData and the scene request to a new game's values. Dispose restores the earlier
 * directory and deletes the folder with its saves. Parallel test runs are switched off for the
 * assembly, since all tests share this static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a new game's state, in a temporary working folder for its saves.</summary>
public abstract class GameState : IDisposable
{
    /// <summary>
    /// The directory in use before the test, put back by Dispose before the folder is deleted.
    /// </summary>
    readonly string previous = Environment.CurrentDirectory;
    /// <summary>
    /// A random name under the system's temp path, so each test's saves land in their own folder.
    /// </summary>
    protected readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected GameState()
    {
        Directory.CreateDirectory(folder);
        Environment.CurrentDirectory = folder;
        NewGame();
    }

    protected static void NewGame()
    {
        Data.SaveName = "";
        Data.Titan = Data.Thorium = Data.Kristalien = Data.Tauram = 0;
        Data.RoboterList = new List<Roboter>();
        Data.ActivRobot = 0;
        Data.Games = Data.GamesWon = Data.GamesWonSinsProm = Data.Rang = 0;
        Data.CurrentMissions = new List<Mission>();
        // Only robot 0 starts as bought; every other flag is cleared.
        for (int i = 0; i < Data.RoboterGekauft.Count; i++) Data.RoboterGekauft[i] = i == 0;
        Data.ownBuilding = new List<GameObject>();
        Data.bauPrefab = Data.aktivBauplatz = null;
        Data.camTarget = null;
        Data.Gold = 10;
        MissionData.Reset();
        // Cleared so tests can tell whether a scene was requested during the test.
        SceneManager.requested = null;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = previous;
        Directory.Delete(folder, true);
    }
}
