// The engine's scenes, built in code: the objects that the scene files would hold, with the scripts
// on them and their fields set as the scenes set them.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public const string Loading = "Loading";
	public const string WebLoading = "WebLoading";

	public static void Build(string sceneName)
	{
		if (sceneName == Loading)
			Add<LoadGame>("LoadGame");
		else if (sceneName == WebLoading)
			Add<LoadWebGame>("LoadWebGame");
		else
			BuildMenu();
	}

	// The menu scene ("main", or "Demo" on the web): the loaders wake before NMenuManager, which
	// loads the level data in its Awake.
	private static void BuildMenu()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		Add<AVTileLoader>("AVTileLoader");
		Add<AVSegmentLoader>("AVSegmentLoader");
		Add<BMXCharaceBikeManager>("BMXCharaceBikeManager");
		Add<PoolingManager>("PoolingManager");
		Add<GameAudioController>("GameAudioController");
		Add<AudioManager>("AudioManager");
		Add<csGranRun>("csGranRun");

		Type[] screens =
		{
			typeof(MenuDailyTask), typeof(MenuDeath), typeof(MenuMain), typeof(MenuMain2), typeof(MenuCharacterSelect),
			typeof(MenuMissions), typeof(MenuOptions), typeof(MenuPlay), typeof(MenuShop), typeof(MenuPause),
			typeof(MenuResurrection), typeof(MenuNotEnoughGems), typeof(MenuFreeCoinGem), typeof(MenuDaredevilPopup),
			typeof(MenuSantaPopup), typeof(MenuMissionsComplete), typeof(MenuHighScore), typeof(MenuMonthlyPopup),
			typeof(MenuMysteryCard), typeof(MenuMysteryCardPopup), typeof(MenuCardCharacterUnlock),
		};
		foreach (Type screen in screens)
		{
			GameObject panel = new GameObject(screen.Name);
			panel.AddComponent<UIPanel>();
			Component menu = panel.AddComponent(screen);
			FillFields(menu, menu.transform);
		}

		MenuMysteryCard card = (MenuMysteryCard)UnityEngine.Object.FindObjectOfType(typeof(MenuMysteryCard));
		card.Starburst.AddComponent<Animation>();
		foreach (MenuMysteryCard.MysteryCard mysteryCard in card.Cards)
			mysteryCard.Card.AddComponent<Animation>();
		MenuNotEnoughGems gems = (MenuNotEnoughGems)UnityEngine.Object.FindObjectOfType(typeof(MenuNotEnoughGems));
		for (int i = 0; i < gems.InAppItems.Length; i++)
			gems.InAppItems[i].inAppArrayPos = i;

		NMenuManager manager = Add<NMenuManager>("NMenuManager");
		manager.ResurrectionWhiteBack.AddComponent<tk2dSprite>();
	}

	private static T Add<T>(string name) where T : Component
	{
		T component = new GameObject(name).AddComponent<T>();
		FillFields(component, component.transform);
		return component;
	}

	// Each empty public object field gets a child object named after the field, with the component
	// that the field's type names; arrays of the screens' item classes get three items, each under a
	// holder of its own.
	private static void FillFields(object target, Transform parent)
	{
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.IsDefined(typeof(HideInInspector), false) || field.GetValue(target) != null)
				continue;
			Type type = field.FieldType;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject child = new GameObject(field.Name);
				child.transform.parent = parent;
				if (type == typeof(GameObject))
				{
					field.SetValue(target, child);
				}
				else
				{
					Component added = type == typeof(Transform) ? child.transform : child.AddComponent(type);
					field.SetValue(target, added);
					FillFields(added, child.transform);
				}
			}
			else if (type.IsArray && type.GetElementType().IsNested && type.GetElementType().IsDefined(typeof(SerializableAttribute), false))
			{
				Array items = Array.CreateInstance(type.GetElementType(), 3);
				for (int i = 0; i < items.Length; i++)
				{
					GameObject holder = new GameObject(field.Name + " " + i);
					holder.transform.parent = parent;
					object item = Activator.CreateInstance(type.GetElementType());
					FillFields(item, holder.transform);
					items.SetValue(item, i);
				}
				field.SetValue(target, items);
			}
		}
	}
}
