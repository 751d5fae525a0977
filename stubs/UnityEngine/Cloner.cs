// Stand-in for the Unity engine (not Unity's code): Object.Instantiate.

namespace UnityEngine
{
    // A GameObject is copied with its children and components; the copy is a live root named
    // original + "(Clone)". Only prefabs are instantiated, and they hold no scripts.
    internal static class Cloner
    {
        internal static Object Instantiate(Object original)
        {
            GameObject root = Copy((GameObject)original, null);
            root.name = original.name + "(Clone)";
            return root;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject go = new GameObject(source.name, true, parent);
            go.mActive = source.mActive;
            go.mTransform.CopyLocalFrom(source.mTransform);
            foreach (Component c in source.mComponents)
            {
                if (c is Transform || c.mDestroyed)
                    continue;
                go.mComponents.Add(c.CloneFor(go));
            }
            foreach (Transform child in source.mTransform.mChildren.ToArray())
                if (!child.mGameObject.mDestroyed)
                    Copy(child.mGameObject, go.mTransform);
            return go;
        }
    }
}
