/*
 * Builds absolute paths under the current user's Documents folder for saves and screenshots, and
 * wraps simple file and folder checks. Each folder getter combines the Documents path with a fixed
 * relative path, checks whether it exists and creates it if not. Reading any of these getters can
 * therefore create directories on disk. GameSaveFile is built on FullSaveFolder, so the Saves
 * folder exists before the file path is returned.
 */
using UnityEngine;
using System.IO;
using System;

public class GameFilesPaths
{
    public static string MilarelFolder = "Milarel";
    public static string GameFaleder = "Razenroth";
    public static string SaveFolder = "Saves";
    public static string SaveFile = "Saves.drv";
    public static string ScreenshotsFolder = "Screenshots";
    //-------------------------------------
    public static string MyDocumentPatch
    {
        get
        {
            // Resolves to the per-user Documents folder, the root for every path built here.
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }
    }
    //-------------------------------------
    public static string MyGameExePath
    {
        get
        {
            // Application.dataPath points at the game's data folder, so its parent directory is
            // the folder that holds the built game.
            return Path.GetDirectoryName(Application.dataPath);
        }
    }
    //-------------------------------------
    public static string FullSaveFolder
    {
        get
        {
            // Directory.CreateDirectory builds every missing level in one call, so Milarel,
            // Razenroth and Saves can all be absent on first run.
            string patch = Path.Combine(GameFilesPaths.MyDocumentPatch, "Milarel/Razenroth/Saves");

            if (!FolderExist(patch))
                CreateFolder(patch);

            return patch;
        }       
    }
    //------------------------------
    public static string GameSaveFile
    {
        get
        {
            string folder = GameFilesPaths.FullSaveFolder;//Robi te¿ automatycznie foldery gdy ich nie ma.

            // Gives Documents/Milarel/Razenroth/Saves/Saves.drv; the file itself is not created
            // here.
            string patch = Path.Combine(GameFilesPaths.FullSaveFolder, GameFilesPaths.SaveFile);

            return patch;
        }
    }
    //--------------------------------
    public static string FullScreenshotFolder
    {
        get
        {
            string patch = Path.Combine(GameFilesPaths.MyDocumentPatch, "Milarel/Razenroth/Screenshots");

            if (!FolderExist(patch))
                CreateFolder(patch);

            return patch;
        }
    }
    //--------------------------------
    public static string FullMilarelFolder
    {
        get
        {
            string patch = Path.Combine(GameFilesPaths.MyDocumentPatch, "Milarel");

            if (!FolderExist(patch))
                CreateFolder(patch);

            return patch;
        }
    }
    //--------------------------------
    public static string FullEnitvareFolder
    {
        get
        {
            // Enitvare sits directly under Documents, beside Milarel rather than inside it.
            string patch = Path.Combine(GameFilesPaths.MyDocumentPatch, "Enitvare");

            if (!FolderExist(patch))
                CreateFolder(patch);

            return patch;
        }
    }
    //--------------------------------
    public static string FullRazenrothFolder
    {
        get
        {
            // This is the shared parent of the Saves and Screenshots folders.
            string patch = Path.Combine(GameFilesPaths.MyDocumentPatch, "Milarel/Razenroth");

            if (!FolderExist(patch))
                CreateFolder(patch);

            return patch;
        }
    }
    //---------------------------------------
    public static bool FileExist(string filepatch)
    {
        return File.Exists(filepatch);
    }
    //-----------------------------------------
    public static bool FolderExist(string folderpatch)
    {
        return Directory.Exists(folderpatch);
    }
    //------------------
    public static void CreateFolder(string patch)
    {
        // Does nothing when the folder already exists, so calling it twice is harmless.
        Directory.CreateDirectory(patch);
    }
    //-------------------------------------
    public static void FileCopy(string Orgpatch, string Npatch, bool Overwrite)
    {
        // Any exception from the copy, such as a missing source or an existing target with
        // Overwrite false, is swallowed, so callers get no sign of failure.
        try
        {
            File.Copy(Orgpatch, Npatch, Overwrite);
        }
        catch
        {
           
        }
    }
    //-------------------------------
    public static bool FileRemove(string filepatch)
    {
        // Returns true only when the file existed and is gone after deletion; a missing file gives
        // false, and an exception from File.Delete still propagates.
        if(FileExist(filepatch))
        {
           File.Delete(filepatch);        

           return !FileExist(filepatch);
        }
        return false;
    }
       

}
