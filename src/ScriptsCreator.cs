using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// проверяет на сцене обязательные поля и создает их. Не согласны - выходьте
/// </summary>
public class ScriptsCreator : MonoBehaviour
{
    private void Start()
    {
        // обязательные скрипты

        var scriptCreateList = new List<string>
        {
            typeof(SceneLoader).ToString(),
        };

        foreach (var script in scriptCreateList)
        {
            CheckInstantiatePrefab(script);
        }
    }

    /// <summary>
    /// Проверям есть ли этот объект на сцене в единственном экземпляре. Если такого нет - создаем его
    /// </summary>
    private void CheckInstantiatePrefab(string prefabName)
    {
        // Lookup is by object name, which is why an instantiated prefab is renamed to the type
        // name to be found next time.
        if (GameObject.Find(prefabName) == null)
        {
            // The prefab must exist at Resources/Prefabs/ under the type's name.
            var gameObj = Instantiate(Resources.Load("Prefabs/" + prefabName, typeof(GameObject))) as GameObject;
            if (gameObj)
            {
                gameObj.name = prefabName;
            }
        }
    }
}
