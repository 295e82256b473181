using UnityEngine;

/// <summary>
/// Defines the Singleton class.
/// </summary>
public class Singleton
{

    #region Variables (private)

    /// <summary>
    /// Created lazily on first access, with no locking; Unity calls these from the main thread.
    /// </summary>
    private static Singleton instance;

    /// <summary>
    /// Each cached reference is found once by FindObjectOfType and reused; a null result is looked
    /// up again on the next access.
    /// </summary>
    private InputCS inputCS;
    private XMLAS xmlAS;
    private AudioCS audioCS;
    private Statistic statistic;
    private GameController gameController;
    private CameraController cameraController;
    private VariableContainer variableContainer;
    private ObjectController objectController;
    private ObjectPoolCS objectPoolCS;
    private PlayershipCS playershipCS;
    private GUICS guiCS;
    private GUIAchievementInfoCS achievementInfo;
    private ModuleInfoCS moduleInfoCS;
    private GUIIMMissionInfoCS gUIIMMissionInfoCS;
    private Difficulty difficulty;
    #endregion

    #region Variables (public)
    #endregion

    #region Functions (static)

    /// <summary>
    /// Returns the unique static instance.
    /// </summary>
    public static Singleton Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Singleton();
            }

            return instance;
        }
    }

    #endregion

    #region InputCS

    /// <summary>
    /// Returns the unique static instance for InputCS.
    /// </summary>
    public IInput InputCS
    {
        get
        {
            if (inputCS == null)
            {
                // FindObjectOfType returns only active objects, so an inactive component yields
                // null here.
                inputCS = Object.FindObjectOfType(typeof(InputCS)) as InputCS;
            }

            return inputCS;
        }
    }

    /// <summary>
    /// Gets the InputCS instance.
    /// </summary>
    public static IInput GetInput()
    {
        return Instance.InputCS;
    }

    #endregion

    #region XMLAS

    /// <summary>
    /// Returns the unique static instance for XMLAS.
    /// </summary>
    public IXMLAS XMLAS
    {
        get
        {
            if (xmlAS == null)
            {
                xmlAS = Object.FindObjectOfType(typeof(XMLAS)) as XMLAS;
            }

            return xmlAS;
        }
    }

    /// <summary>
    /// Gets the XMLAS instance.
    /// </summary>
    public static IXMLAS GetXMLAS()
    {
        return Instance.XMLAS;
    }

    #endregion

    #region AudioCS

    /// <summary>
    /// Returns the unique static instance for GameAudioCS.
    /// </summary>
    public IAudioCS AudioCS
    {
        get
        {
            if (audioCS == null)
            {
                audioCS = Object.FindObjectOfType(typeof(AudioCS)) as AudioCS;
            }

            return audioCS;
        }
    }

    /// <summary>
    /// Gets the GameAudioCS instance.
    /// </summary>
    public static IAudioCS GetAudioCS()
    {
        return Instance.AudioCS;
    }

    #endregion

    #region Statistic

    /// <summary>
    /// Returns the unique static instance for Statistic.
    /// </summary>
    public Statistic Statistic
    {
        get
        {
            if (statistic == null)
            {
                statistic = Object.FindObjectOfType(typeof(Statistic)) as Statistic;
            }

            return statistic;
        }
    }

    /// <summary>
    /// Gets the Statistic instance.
    /// </summary>
    public static Statistic GetStatistic()
    {
        return Instance.Statistic;
    }

    #endregion

    #region GameController

    /// <summary>
    /// Returns the unique static instance for the GameController.
    /// </summary>
    public GameController GameController
    {
        get
        {
            if (gameController == null)
            {
                gameController = Object.FindObjectOfType(typeof(GameController)) as GameController;
            }

            return gameController;
        }
    }

    /// <summary>
    /// Gets the GameController instance.
    /// </summary>
    public static GameController GetGameController()
    {
        return Instance.GameController;
    }

    #endregion

    #region CameraController

    /// <summary>
    /// Returns the unique static instance for CameraController.
    /// </summary>
    public CameraController CameraController
    {
        get
        {
            if (cameraController == null)
            {
                cameraController = Object.FindObjectOfType(typeof(CameraController)) as CameraController;
            }

            return cameraController;
        }
    }

    /// <summary>
    /// Gets the CameraController instance.
    /// </summary>
    public static CameraController GetCameraController()
    {
        return Instance.CameraController;
    }

    #endregion

    #region VariableContainer

    /// <summary>
    /// Returns the unique static instance for VariableContainer.
    /// </summary>
    public VariableContainer VariableContainer
    {
        get
        {
            if (variableContainer == null)
            {
                variableContainer = Object.FindObjectOfType(typeof(VariableContainer)) as VariableContainer;
            }

            return variableContainer;
        }
    }

    /// <summary>
    /// Gets the VariableContainer instance.
    /// </summary>
    public static VariableContainer GetVariableContainer()
    {
        return Instance.VariableContainer;
    }

    #endregion

    #region ObjectController

    /// <summary>
    /// Returns the unique static instance for ObjectController.
    /// </summary>
    public ObjectController ObjectController
    {
        get
        {
            if (objectController == null)
            {
                objectController = Object.FindObjectOfType(typeof(ObjectController)) as ObjectController;
            }

            return objectController;
        }
    }

    /// <summary>
    /// Gets the ObjectController instance.
    /// </summary>
    public static ObjectController GetObjectController()
    {
        return Instance.ObjectController;
    }

    #endregion

    #region ObjectPoolCS

    /// <summary>
    /// Returns the unique static instance for ObjectPoolCS.
    /// </summary>
    public ObjectPoolCS ObjectPoolCS
    {
        get
        {
            if (objectPoolCS == null)
            {
                objectPoolCS = Object.FindObjectOfType(typeof(ObjectPoolCS)) as ObjectPoolCS;
            }

            return objectPoolCS;
        }
    }

    /// <summary>
    /// Gets the ObjectPoolCS instance.
    /// </summary>
    public static ObjectPoolCS GetObjectPoolCS()
    {
        return Instance.ObjectPoolCS;
    }

    #endregion

    #region PlayershipCS

    /// <summary>
    /// Returns the unique static instance for PlayershipCS.
    /// </summary>
    public PlayershipCS PlayershipCS
    {
        get
        {
            if (playershipCS == null)
            {
                playershipCS = Object.FindObjectOfType(typeof(PlayershipCS)) as PlayershipCS;
            }

            return playershipCS;
        }
    }

    /// <summary>
    /// Sets the PlayershipCS instance.
    /// </summary>
    public static void SetPlayershipCS(PlayershipCS playershipcs)
    {
        // Lets the ship register itself so the scene search is skipped.
        Instance.playershipCS = playershipcs;
    }

    /// <summary>
    /// Gets the PlayershipCS instance.
    /// </summary>
    public static PlayershipCS GetPlayershipCS()
    {
        return Instance.PlayershipCS;
    }

    #endregion

    #region GUICS

    /// <summary>
    /// Returns the unique static instance for GUICS.
    /// </summary>
    public GUICS GUICS
    {
        get
        {
            if (guiCS == null)
            {
                guiCS = Object.FindObjectOfType(typeof(GUICS)) as GUICS;
            }

            return guiCS;
        }
    }

    /// <summary>
    /// Gets the GUICS instance.
    /// </summary>
    public static GUICS GetGUICS()
    {
        return Instance.GUICS;
    }

    #endregion

    #region GUIAchievementInfoCS

    /// <summary>
    /// Returns the unique static instance for GUIAchievementInfoCS.
    /// </summary>
    public GUIAchievementInfoCS AchievementInfo
    {
        get
        {
            if (achievementInfo == null)
            {
                achievementInfo = Object.FindObjectOfType(typeof(GUIAchievementInfoCS)) as GUIAchievementInfoCS;
            }

            return achievementInfo;
        }
    }

    /// <summary>
    /// Gets the GUIAchievementInfoCS instance.
    /// </summary>
    public static GUIAchievementInfoCS GetAchievementInfo()
    {
        return Instance.AchievementInfo;
    }

    #endregion

    #region ModuleInfoCS

    /// <summary>
    /// Returns the unique static instance for ModuleInfoCS.
    /// </summary>
    public ModuleInfoCS ModuleInfoCS
    {
        get
        {
            if (moduleInfoCS == null)
            {
                moduleInfoCS = Object.FindObjectOfType(typeof(ModuleInfoCS)) as ModuleInfoCS;
            }

            return moduleInfoCS;
        }
    }

    /// <summary>
    /// Gets the ModuleInfoCS instance.
    /// </summary>
    public static ModuleInfoCS GetModuleInfo()
    {
        return Instance.ModuleInfoCS;
    }

    #endregion

    #region GUIIMMissionInfoCS

    /// <summary>
    /// Returns the unique static instance for GUIIMMissionInfoCS.
    /// </summary>
    public GUIIMMissionInfoCS GUIIMMissionInfoCS
    {
        get
        {
            if (gUIIMMissionInfoCS == null)
            {
                gUIIMMissionInfoCS = Object.FindObjectOfType(typeof(GUIIMMissionInfoCS)) as GUIIMMissionInfoCS;
            }

            return gUIIMMissionInfoCS;
        }
    }

    /// <summary>
    /// Gets the GUIIMMissionInfoCS instance.
    /// </summary>
    public static GUIIMMissionInfoCS GetGUIIMMissionInfoCS()
    {
        return Instance.GUIIMMissionInfoCS;
    }

    #endregion

    #region Difficulty

    /// <summary>
    /// Returns the unique static instance for Difficulty.
    /// </summary>
    public IDifficulty Difficulty
    {
        get
        {
            if (difficulty == null)
            {
                difficulty = Object.FindObjectOfType(typeof(Difficulty)) as Difficulty;
            }

            return difficulty;
        }
    }

    /// <summary>
    /// Gets the Difficulty instance.
    /// </summary>
    public static IDifficulty GetDifficulty()
    {
        return Instance.Difficulty;
    }

    #endregion
}
