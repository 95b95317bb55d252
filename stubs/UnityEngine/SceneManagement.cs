// Stand-in for the Unity engine, not Unity's code: the namespace that src/PanelSelectHard.cs imports.
namespace UnityEngine.SceneManagement { }
