// Stand-in for UnityEngine.SceneManagement (the engine is not rebuilt): the game only names it in `using`.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
