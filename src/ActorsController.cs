/*
 * Keeps a static registry of every object tagged "Actor" and of the world position each non-static
 * one had when InitActors ran. At chapter start, listed actors are reparented under a layer of the
 * current decoration and placed in its local space. CleanActors restores the recorded positions,
 * detaches the actors and resets their animators to "Empty". InitActors must run before any other
 * member, because the static fields stay null until then.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ActorsController : MonoBehaviour
{
    private static List<GameObject> _allActors;

    private static Dictionary<string, Vector3> _actorsDefaultPosition;

    public void InitActors()
    {
        _actorsDefaultPosition = new Dictionary<string, Vector3>();

        _allActors = GameObject.FindGameObjectsWithTag("Actor").ToList();
        foreach (GameObject actor in _allActors)
        {
            // Static actors and "NextChapterBtn" get no recorded position, so CleanActors leaves
            // them where they are. A second actor with an already recorded name would make Add
            // throw.
            if (!CheckActorStatic(actor) && !"NextChapterBtn".Equals(actor.name))
            {
                _actorsDefaultPosition.Add(actor.name, actor.transform.position);
            }
        }
    }

    public void SetActorsToStartChapter(AbstractScenario scenario)
    {
        SortedDictionary<string, ActorPosition> actorsStartPositions = scenario.actorsStartPositions;

        if (actorsStartPositions != null)
        {
            // Only actors found in the scene are visited, so a key with no matching actor is
            // skipped rather than failing the lookup below.
            List<GameObject> actors = GetActorsByNames(new List<string>(actorsStartPositions.Keys));

            foreach (GameObject actor in actors)
            {
                string actorName = actor.name;
                ActorPosition actorPos = actorsStartPositions[actorName];

                // FindChild returns null for an unknown layer name, which leaves the actor at
                // scene root with its local position acting as world coordinates.
                actor.transform.parent = GameController.instance.decorationController.currentDecoration.transform.FindChild(actorPos.decorationLayer);
                actor.transform.localPosition = new Vector2(actorPos.startPositionX, actorPos.startPositionY);
            }
        }
    }

    public void CleanActors()
    {
        foreach (GameObject actor in _allActors)
        {
            if ("NextChapterBtn".Equals(actor.name))
            {
                continue;
            }

            if (_actorsDefaultPosition.ContainsKey(actor.name))
            {
                actor.transform.position = _actorsDefaultPosition[actor.name];
                // Assigning parent keeps the world position, so the restored spot survives
                // detaching.
                actor.transform.parent = null;
            }

            Animator anim = actor.GetComponent<Animator>();
            if (anim)
            {
                anim.Play("Empty");
            }
        }
    }


    public static List<GameObject> GetActorsByNames(ICollection<string> names)
    {
        return _allActors.Where(actor => names.Contains(actor.name)).ToList();
    }

    public static GameObject GetActorByName(string name)
    {
        return _allActors.FirstOrDefault(actor => actor.name.Equals(name));
    }

    public static ActorPosition GetActorDefaultPosition(string actorName)
    {
        // Throws KeyNotFoundException for static actors and for names never recorded; the returned
        // position carries no layer.
        Vector3 actorPos = _actorsDefaultPosition[actorName];

        return new ActorPosition(actorPos.x, actorPos.y, null);
    }

    private bool CheckActorStatic(GameObject actor)
    {
        return actor.GetComponent<Actor>().staticActor;
    }

    public class ActorPosition
    {
        public float startPositionX;
        public float startPositionY;
        public string decorationLayer;

        public ActorPosition(float startPositionX, float startPositionY, string decorationLayer)
        {
            this.startPositionX = startPositionX;
            this.startPositionY = startPositionY;
            this.decorationLayer = decorationLayer;
        }
    }
}
