/*
 * Links the game to Google Play Games: on start it activates the Play Games platform as Unity's
 * social backend, signs the player in and grants one achievement on success. The object survives
 * scene loads, so its per-frame update keeps running as the player moves between levels. In the
 * easy, normal and hard scenes it reads that difficulty's stored high score from PlayerPrefs each
 * frame. It then posts that score to the matching leaderboard and unlocks the highest score-tier
 * achievement the score has passed. Every network report waits until the local user is
 * authenticated, and the result callbacks are left empty.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

public class GPGScript : MonoBehaviour {
    /// <summary>
    /// Last high score read for each difficulty; Start fills all three once, and Update refreshes
    /// only the one for the current scene.
    /// </summary>
    private int easy;
    private int normal;
    private int hard;
    public GUISkin skin;
    static Action<bool> OnAuthenticated;
    static Action<bool> OnDismissed;

    static Dictionary<String,int> statsValues;

    static Action<bool> OnGiftReceived;

    public int incrementalCount = 5;

    /// <summary>
    /// Leaderboard IDs indexed by difficulty as Update uses them: 0 for easy, 1 for normal, 2 for
    /// hard.
    /// </summary>
    string[] leaderboard = { "CgkIx9aiq6gJEAIQBg", "CgkIx9aiq6gJEAIQBw", "CgkIx9aiq6gJEAIQCA" };
    /// <summary>
    /// Achievement IDs: index 0 is granted on sign-in, 1 to 7 are the easy tiers, 8 to 14 the
    /// normal tiers and 15 to 21 the hard tiers, each run ordered from lowest to highest threshold.
    /// </summary>
    string[] achievement = { "CgkIx9aiq6gJEAIQAQ", "CgkIx9aiq6gJEAIQAg", "CgkIx9aiq6gJEAIQAw", "CgkIx9aiq6gJEAIQBA", "CgkIx9aiq6gJEAIQBQ", "CgkIx9aiq6gJEAIQCQ", "CgkIx9aiq6gJEAIQCg", "CgkIx9aiq6gJEAIQCw", "CgkIx9aiq6gJEAIQDA", "CgkIx9aiq6gJEAIQDQ", "CgkIx9aiq6gJEAIQDg", "CgkIx9aiq6gJEAIQDw", "CgkIx9aiq6gJEAIQEA", "CgkIx9aiq6gJEAIQEQ", "CgkIx9aiq6gJEAIQEg", "CgkIx9aiq6gJEAIQEw", "CgkIx9aiq6gJEAIQFA", "CgkIx9aiq6gJEAIQFQ", "CgkIx9aiq6gJEAIQFg", "CgkIx9aiq6gJEAIQFw", "CgkIx9aiq6gJEAIQGA", "CgkIx9aiq6gJEAIQGQ" };

    void Start () {
        // A missing key yields 0, which reaches no tier.
        easy = PlayerPrefs.GetInt("highScoreEasy");
        normal = PlayerPrefs.GetInt("highScoreNormal");
        hard = PlayerPrefs.GetInt("highScoreHard");

        // Keeps this object, and with it the Update loop below, alive when another scene loads;
        // without it reporting would stop once the scene holding this script is left.
        DontDestroyOnLoad(gameObject);

        // Must run before Authenticate so that the Social calls below go to Play Games rather than
        // Unity's default platform.
        PlayGamesPlatform.Activate();

        // Sign-in is asynchronous; until the callback reports success,
        // Social.localUser.authenticated stays false and Update sends nothing.
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                Debug.Log("You've successfully logged in");
                // Progress of 100.0 unlocks the achievement outright; the result is ignored.
                Social.ReportProgress(achievement[0], 100.0, (bool success) => {
                });
            } else {
                Debug.Log("Login failed for some reason");
            }
        });
    }

    void Update() {
        // Any scene other than these three names reports nothing.
        switch (Application.loadedLevelName) {
            case "easy":
                easy = PlayerPrefs.GetInt("highScoreEasy");
                // Reporting happens on every frame while this scene is open, so the same best
                // score is submitted again and again until the scene changes.
                if (Social.localUser.authenticated) {
                    // The best is read afresh each frame, for the score and the tier below.
                    Social.ReportScore(easy, leaderboard[0], (bool success) => {
                    });
                }
                // Thresholds are tested from highest down, so only the top tier reached is
                // reported: a best of 130 fails > 149, passes > 124 and unlocks achievement[6]; a
                // best of 9 or less unlocks none.
                if (easy > 149) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[7], 100.0, (bool success) => {
                        });
                    }
                } else if (easy > 124) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[6], 100.0, (bool success) => {
                        });
                    }
                } else if (easy > 99) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[5], 100.0, (bool success) => {
                        });
                    }
                } else if (easy > 74) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[4], 100.0, (bool success) => {
                        });
                    }
                } else if (easy > 49) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[3], 100.0, (bool success) => {
                        });
                    }
                } else if (easy > 24) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[2], 100.0, (bool success) => {
                        });
                    }
                } else if (easy > 9) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[1], 100.0, (bool success) => {
                        });
                    }
                }
                break;
            case "normal":
                normal = PlayerPrefs.GetInt("highScoreNormal");
                if (Social.localUser.authenticated) {
                    Social.ReportScore(normal, leaderboard[1], (bool success) => {
                    });
                }
                // Normal tiers start at 25, with the lowest at index 8: a best of 180 fails > 199,
                // passes > 149 and unlocks achievement[11].
                if (normal > 299) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[14], 100.0, (bool success) => {
                        });
                    }
                } else if (normal > 249) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[13], 100.0, (bool success) => {
                        });
                    }
                } else if (normal > 199) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[12], 100.0, (bool success) => {
                        });
                    }
                } else if (normal > 149) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[11], 100.0, (bool success) => {
                        });
                    }
                } else if (normal > 99) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[10], 100.0, (bool success) => {
                        });
                    }
                } else if (normal > 49) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[9], 100.0, (bool success) => {
                        });
                    }
                } else if (normal > 24) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[8], 100.0, (bool success) => {
                        });
                    }
                }
                break;
            case "hard":
                hard = PlayerPrefs.GetInt("highScoreHard");
                if (Social.localUser.authenticated) {
                    Social.ReportScore(hard, leaderboard[2], (bool success) => {
                    });
                }
                // Hard tiers start at 50: a best of 400 fails > 499, passes > 349 and unlocks
                // achievement[20]; a best below 50 unlocks nothing.
                if (hard > 499){
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[21], 100.0, (bool success) => {
                        });
                    }
                } else if (hard > 349) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[20], 100.0, (bool success) => {
                        });
                    }
                } else if (hard > 249) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[19], 100.0, (bool success) => {
                        });
                    }
                } else if (hard > 199) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[18], 100.0, (bool success) => {
                        });
                    }
                } else if (hard > 149) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[17], 100.0, (bool success) => {
                        });
                    }
                } else if (hard > 99) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[16], 100.0, (bool success) => {
                        });
                    }
                } else if (hard > 49) {
                    if (Social.localUser.authenticated) {
                        Social.ReportProgress(achievement[15], 100.0, (bool success) => {
                        });
                    }
                }
                break;
        }
    }
}
