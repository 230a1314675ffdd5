// Stand-in for Unity's UI namespace, which playsript imports and calls nothing from.
namespace UnityEngine.UI { }
