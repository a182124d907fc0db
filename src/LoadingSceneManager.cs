/*
 * Lets any caller destroy the singleton instance's GameObject through a single static method.
 */
using UnityEngine;

public class LoadingSceneManager : Singleton<LoadingSceneManager>
{
    public static void UnloadLoadingScene()
    {
        Destroy(instance.gameObject);
    }
}
