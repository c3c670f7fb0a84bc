/*
 * A gear slot view that fills its texture, level label, equipped toggle and glow from an
 * EntityGear. It raises Activate with the gear's ID when its main texture is clicked.
 */
using System;
using System.Globalization;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Elements
{
	public class EQUIGearItem : BaseUIItem<EntityGear>
	{
		public UIToggle _CbEquipped;
		public UILabel _LblLevel;
		public UITexture _TextureMain;
		public UISprite _SpriteGlow;

		protected override void InitUIHandlers()
		{
			// The key is the texture's name, which is the same name UIEventRaiser sends as Info
			// when it is clicked.
			_ClickActions.Add(_TextureMain.name, OnActivate);
			_TextureMain.gameObject.AddComponent<UIEventRaiser>();
			_TextureMain.GetComponent<UIEventRaiser>().Click += EventWorker;
		}

		public event EventHandler<EventArgsGeneric<Guid>> Activate;
		
		public override void SetUIDependenciesByItem(EntityGear item)
		{
			// The base call must come first because the lines below read _Item.
			base.SetUIDependenciesByItem(item);

			// The texture is looked up from the gear's role, its gradation, the group attribute of
			// its gear type, and the type itself.
			var tmp =
				new EquipmentIdentifierStruct(_Item.DependencyRole,
					_Item.Gradation, _Item.TypeGear.GetAttribute<GearGroupAttribute>().Value, _Item.TypeGear);

			var uriFolder = UiConstants.GetTextureUriByEquipmentId(tmp);

			_TextureMain.mainTexture = uriFolder;

			_LblLevel.text = _Item.Level.ToString(CultureInfo.InvariantCulture);

			// Each refresh turns the toggle off and hides the glow.
			_CbEquipped.value = false;

			NGUITools.SetActive(_SpriteGlow.gameObject, false);
		}

		private void OnActivate()
		{
			if (null != Activate)
			{
				Activate(this, new EventArgsGeneric<Guid>
				{
					SomeObject = this.Item.ID
				});
			}
		}
	}
}
