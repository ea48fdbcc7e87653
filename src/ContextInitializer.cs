/*
 * Builds the startup configuration for the analytics, A/B test, audio and GDPR client contexts in
 * one fluent ContextBuilder chain, with each BeginContext and EndContext pair grouping key and
 * value entries under one context name. The audio context maps every Constants.Audio key to a
 * resource path, supplies an empty per-clip delay table and groups the thirteen line-cleared keys
 * under Constants.AudioGroup.LINE_CLEARED. Initialize keeps no state of its own, so calling it
 * again runs the whole chain again.
 */
using System;
using BrataRen.Framework.Context;
using BrataRen.Framework.BriraRio.SDK;
using BrataRen.Framework.Services.ABTest;

public static class ContextInitializer
{  
    /// <summary>
    /// This is a public static field, not a const, so other code can reassign it; Initialize reads
    /// it only at the moment it runs and stores it under "ApplicationId".
    /// </summary>
    public static string APPLICATION_ID_GARVOMEX = "YOUR_APPLICATION_ID";
    
    /// <summary>
    /// Takes no arguments and returns nothing; all of its work is the single builder statement
    /// below.
    /// </summary>
    public static void Initialize()
    {
        // Starts empty and maps names to Func<string>, so each extra value would come from calling
        // a delegate instead of being a fixed string.
        var payloadExtras = new System.Collections.Generic.Dictionary<string, Func<string>> ();
        
        // Each BeginContext opens a named group that the following PutData calls fill until its
        // EndContext. The audio group pairs every Constants.Audio key with a path such as
        // "Audio/LineCleared1". It leaves audio_delay_offset_dictionary empty, so no clip gets an
        // offset. It also lists LINE_CLEARED_1 to LINE_CLEARED_13 under the line_cleared group. A
        // key added to Constants.Audio without an audio_data_list entry gets no path here. The
        // result of the last EndContext is not kept.
        ContextBuilder.Create()
                      .BeginContext("AnalyticsService")
                       .PutData("AdjustAppToken", "YOUR_ADJUST_APP_TOKEN") 
                       .PutData("ApplicationId", APPLICATION_ID_GARVOMEX) 
                       .PutData("AdjustAttributionEventToken", string.Empty) 
                       .PutData("AdjustRevenueEventToken", string.Empty) 
                       .PutData("AdjustCustomEventTokenMap", new System.Collections.Generic.Dictionary<string, string> ()) 
                       .PutData("BufferType", BufferType.SYNC) 
                       .PutData("PayloadExtras", payloadExtras)
                      .EndContext()
                      .BeginContext("ctx/abservice")
                       .PutData("testimplementationpolicy", EnumTestImplPolicy.WEAK) 
                      .EndContext()
                      .BeginContext("AudioService")
                       .PutData("audio_data_list", new System.Collections.Generic.Dictionary<string, string> () {
                           { Constants.Audio.GAME_OVER, "Audio/GameOver" }, 
                           { Constants.Audio.GAME_OVER_HISCORE, "Audio/GameOver-HiScore" }, 
                           { Constants.Audio.HISCORE, "Audio/HiScore" }, 
                           { Constants.Audio.PLAY, "Audio/Play" }, 
                           { Constants.Audio.UI_TAP, "Audio/UiTap" }, 
                           { Constants.Audio.LINE_CLEARED_1, "Audio/LineCleared1" }, 
                           { Constants.Audio.LINE_CLEARED_2, "Audio/LineCleared2" }, 
                           { Constants.Audio.LINE_CLEARED_3, "Audio/LineCleared3" }, 
                           { Constants.Audio.LINE_CLEARED_4, "Audio/LineCleared4" }, 
                           { Constants.Audio.LINE_CLEARED_5, "Audio/LineCleared5" }, 
                           { Constants.Audio.LINE_CLEARED_6, "Audio/LineCleared6" }, 
                           { Constants.Audio.LINE_CLEARED_7, "Audio/LineCleared7" }, 
                           { Constants.Audio.LINE_CLEARED_8, "Audio/LineCleared8" }, 
                           { Constants.Audio.LINE_CLEARED_9, "Audio/LineCleared9" }, 
                           { Constants.Audio.LINE_CLEARED_10, "Audio/LineCleared10" }, 
                           { Constants.Audio.LINE_CLEARED_11, "Audio/LineCleared11" }, 
                           { Constants.Audio.LINE_CLEARED_12, "Audio/LineCleared12" }, 
                           { Constants.Audio.LINE_CLEARED_13, "Audio/LineCleared13" }, 
                           { Constants.Audio.NEW_PIECE_TRAY, "Audio/NewPieceTray" }, 
                           { Constants.Audio.PIECE_PLACED, "Audio/PiecePlaced" }, 
                           { Constants.Audio.PIECE_PLACING_FAILED, "Audio/PiecePlacingFailed" }, 
                           { Constants.Audio.PIECE_PICKED_UP, "Audio/PiecePickedUp" } 
                       }) 
                       .PutData("audio_delay_offset_dictionary", new System.Collections.Generic.Dictionary<string, float>() {}) //Dictionary values fit audio offset in seconds {"clip_name",0.1}
                       .PutData(
                           "audio_group_list",
                           new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> ()
                           {
                               {Constants.AudioGroup.LINE_CLEARED, new System.Collections.Generic.List<string> () {
                                   Constants.Audio.LINE_CLEARED_1, 
                                   Constants.Audio.LINE_CLEARED_2, 
                                   Constants.Audio.LINE_CLEARED_3, 
                                   Constants.Audio.LINE_CLEARED_4, 
                                   Constants.Audio.LINE_CLEARED_5, 
                                   Constants.Audio.LINE_CLEARED_6, 
                                   Constants.Audio.LINE_CLEARED_7, 
                                   Constants.Audio.LINE_CLEARED_8, 
                                   Constants.Audio.LINE_CLEARED_9, 
                                   Constants.Audio.LINE_CLEARED_10, 
                                   Constants.Audio.LINE_CLEARED_11, 
                                   Constants.Audio.LINE_CLEARED_12, 
                                   Constants.Audio.LINE_CLEARED_13
                               }}
                           }
                       ) 
                      .EndContext()
                      .BeginContext("GDPRClientService")
                       .PutData("HashSecretCode", "YOUR_HASH_SECRET")
                       .PutData("RollbackTimeScaleValue", 1.0f) 
                      .EndContext();
    }
}
