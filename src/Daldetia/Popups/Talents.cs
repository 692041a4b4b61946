/*
 * Shows a talent popup where the player spends stars earned in levels to raise the damage percent
 * of the warrior, archer, bomber and wizard towers, one point per click. Show reads the earned and
 * total stars from the level manager. Each plus button checks the tower's cap and the free-star
 * count before raising a value in the shared game status. Update copies those values into the four
 * progress bars every frame, and Hide saves the status, so upgrades and Reset live only in memory
 * until then.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Components;

namespace Daldetia.Popups
{
	public class Talents : Popup
	{
		private Texture2D background;

		private Sprite warriorSprite;
		private Sprite archerSprite;
		private Sprite bomberSprite;
		private Sprite wizardSprite;
		private Sprite gameStars;

		private Sprite icoWarrior;
		private Sprite icoArcher;
		private Sprite icoBomber;
		private Sprite icoWizard;

		/// <summary>
		/// Show fills both from the level manager. Before the first Show they stay 0, so
		/// GetFreeStars returns 0 and every upgrade is refused.
		/// </summary>
		private int totalStars;
		private int earnedStars;
		private Vector2 starsPosition;
		/// <summary>
		/// These offsets are measured from each tower sprite's position. The constructor puts the
		/// percent label at (250,-50) and the talent icon at (210,-30).
		/// </summary>
		private Vector2 percentOffset = Vector2.Zero;
		private Vector2 icoOffset = Vector2.Zero;

		ProgressBar progressWarrior;
		ProgressBar progressArcher;
		ProgressBar progressBomber;
		ProgressBar progressWizard;

		/// <summary>
		/// This caps each tower's damage percent and is the max of every progress bar. With price
		/// 3, filling all four towers takes 4 × 30 × 3 = 360 stars.
		/// </summary>
		private int max = 30;
		/// <summary>
		/// Stars charged for each talent point.
		/// </summary>
		private int price = 3;
		Vector2 iconsScale = new Vector2(1.1f);

		public Talents()
			: base("Talents")
		{
			percentOffset = new Vector2(250, -50);
			icoOffset = new Vector2(210, -30);

			// The Close and Reset buttons share the row at Origin.Y + 500, with Close 500 units
			// right of Reset.
			btnClose.Position = new Vector2(Origin.X + 450, Origin.Y + 500);
			background = MainGame.content.Load<Texture2D>("Textures\\Talents\\bg");
			Texture2D progressBar = MainGame.content.Load<Texture2D>("Textures\\Talents\\pbFull");

			buttons.Add(new Button(MainGame.content.Load<Texture2D>("Textures\\General\\btnBigDefault"), MainGame.content.Load<Texture2D>("Textures\\General\\btnBigFocused"), null, new Vector2(Origin.X - 50, Origin.Y + 500), null, null, null, null, "Reset", this, true) { click = Reset });
			// Tower rows stack 200 units apart, from Origin.Y - 350 down to Origin.Y + 250, all at
			// Origin.X - 400. Every other element of a row is placed relative to its tower sprite.
			warriorSprite = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\warrior"), new Vector2(Origin.X - 400, Origin.Y - 350)) { Scale = iconsScale };
			archerSprite = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\archer"), new Vector2(Origin.X - 400, Origin.Y - 150)) { Scale = iconsScale };
			bomberSprite = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\bomber"), new Vector2(Origin.X - 400, Origin.Y + 50)) { Scale = iconsScale };
			wizardSprite = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\wizard"), new Vector2(Origin.X - 400, Origin.Y + 250)) { Scale = iconsScale };
			// Each plus button sits 800 units right of its tower sprite and 25 below it, and calls
			// the matching upgrade method.
			buttons.Add(new Button(MainGame.content.Load<Texture2D>("Textures\\Talents\\btnPluse"), null, null, new Vector2(warriorSprite.Position.X + 800, warriorSprite.Position.Y + 25), null, null, null, null, "", this, true, false) { click = UpgradeWarrior });
			buttons.Add(new Button(MainGame.content.Load<Texture2D>("Textures\\Talents\\btnPluse"), null, null, new Vector2(archerSprite.Position.X + 800, archerSprite.Position.Y + 25), null, null, null, null, "", this, true, false) { click = UpgradeArcher });
			buttons.Add(new Button(MainGame.content.Load<Texture2D>("Textures\\Talents\\btnPluse"), null, null, new Vector2(bomberSprite.Position.X + 800, bomberSprite.Position.Y + 25), null, null, null, null, "", this, true, false) { click = UpgradeBomber });
			buttons.Add(new Button(MainGame.content.Load<Texture2D>("Textures\\Talents\\btnPluse"), null, null, new Vector2(wizardSprite.Position.X + 800, wizardSprite.Position.Y + 25), null, null, null, null, "", this, true, false) { click = UpgradeWizard });
			starsPosition = Origin + new Vector2(-500, 480);
			// Subtracting (-30,-25) puts the star icon 30 right of and 25 below the free-star
			// text.
			gameStars = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Talents\\star"), starsPosition - new Vector2(-30, -25));


			icoWarrior = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoAxe"), warriorSprite.Position + icoOffset);
			icoArcher = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoArrow"), archerSprite.Position + icoOffset);
			icoBomber = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoBomb"), bomberSprite.Position + icoOffset);
			icoWizard = new Sprite(MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoMagic"), wizardSprite.Position + icoOffset);

			// All four bars share one texture and start at 0, and Update overwrites Value from the
			// game status each frame.
			progressWarrior = new ProgressBar(MainGame.content, progressBar) { max = max, position = warriorSprite.Position + new Vector2(180, 10), Value = 0 };
			progressArcher = new ProgressBar(MainGame.content, progressBar) { max = max, position = archerSprite.Position + new Vector2(180, 10), Value = 0 };
			progressBomber = new ProgressBar(MainGame.content, progressBar) { max = max, position = bomberSprite.Position + new Vector2(180, 10), Value = 0 };
			progressWizard = new ProgressBar(MainGame.content, progressBar) { max = max, position = wizardSprite.Position + new Vector2(180, 10), Value = 0 };
		}

		/// <summary>
		/// Free stars are derived from totals rather than kept as a balance: spent stars are the
		/// sum of all four damage percents × price. For example, 20 earned with 5 points bought
		/// gives 20 − 15 = 5 free. The floor at 0 covers earned stars below what was spent, such as
		/// 4 earned with 2 points bought (4 − 6 → 0).
		/// </summary>
		private int GetFreeStars()
		{
			int boughtTalents = MainGame.gameStatusStorage.gameStatus.DamagePercent_WarriorTower + MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower + MainGame.gameStatusStorage.gameStatus.DamagePercent_BomberTower + MainGame.gameStatusStorage.gameStatus.DamagePercent_WizardTower;
			return Math.Max(0, earnedStars - (boughtTalents * price));
		}

		/// <summary>
		/// A point is added only when the tower is below max and at least price stars are free;
		/// otherwise the click does nothing. With 5 free, a click raises the percent and leaves 2,
		/// so the next click is refused. The other three upgrade methods follow the same rule for
		/// their own tower.
		/// </summary>
		private void UpgradeWarrior()
		{
			if (MainGame.gameStatusStorage.gameStatus.DamagePercent_WarriorTower < max && GetFreeStars() >= price)
			{
				MainGame.gameStatusStorage.gameStatus.DamagePercent_WarriorTower += 1;
			}
		}

		private void UpgradeArcher()
		{
			if (MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower < max && GetFreeStars() >= price)
			{
				MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower += 1;
			}
		}

		private void UpgradeBomber()
		{
			if (MainGame.gameStatusStorage.gameStatus.DamagePercent_BomberTower < max && GetFreeStars() >= price)
			{
				MainGame.gameStatusStorage.gameStatus.DamagePercent_BomberTower += 1;
			}
		}

		private void UpgradeWizard()
		{
			if (MainGame.gameStatusStorage.gameStatus.DamagePercent_WizardTower < max && GetFreeStars() >= price)
			{
				MainGame.gameStatusStorage.gameStatus.DamagePercent_WizardTower += 1;
			}
		}

		/// <summary>
		/// The star counts are refreshed before the base shows the popup, so the first draw and any
		/// upgrade use current totals.
		/// </summary>
		public override void Show()
		{
			MainGame.levelManager.GetTotalStars(out earnedStars, out totalStars);
			base.Show();
		}

		/// <summary>
		/// Upgrades and Reset change only the in-memory status, and this save is where they get
		/// written out.
		/// </summary>
		public override void Hide()
		{
			MainGame.gameStatusStorage.Save();
			base.Hide();
		}

		/// <summary>
		/// This returns every spent star, because GetFreeStars counts only the damage percents. The
		/// speed percents are cleared too, though this popup neither shows nor raises them. Nothing
		/// is saved until Hide.
		/// </summary>
		public void Reset()
		{
			MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower = 0;
			MainGame.gameStatusStorage.gameStatus.DamagePercent_BomberTower = 0;
			MainGame.gameStatusStorage.gameStatus.DamagePercent_WarriorTower = 0;
			MainGame.gameStatusStorage.gameStatus.DamagePercent_WizardTower = 0;
			MainGame.gameStatusStorage.gameStatus.SpeedPercent_ArcherTower = 0;
			MainGame.gameStatusStorage.gameStatus.SpeedPercent_BomberTower = 0;
			MainGame.gameStatusStorage.gameStatus.SpeedPercent_WarriorTower = 0;
			MainGame.gameStatusStorage.gameStatus.SpeedPercent_WizardTower = 0;
		}

		public override void Update(GameTime gameTime)
		{
			// Copying from the stored status every frame keeps the bars in step with upgrades and
			// Reset without a separate refresh.
			progressWarrior.Value = MainGame.gameStatusStorage.gameStatus.DamagePercent_WarriorTower;
			progressArcher.Value = MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower;
			progressBomber.Value = MainGame.gameStatusStorage.gameStatus.DamagePercent_BomberTower;
			progressWizard.Value = MainGame.gameStatusStorage.gameStatus.DamagePercent_WizardTower;

			progressWarrior.Update(gameTime);
			progressArcher.Update(gameTime);
			progressBomber.Update(gameTime);
			progressWizard.Update(gameTime);

			base.Update(gameTime);
		}

		public override void DrawSubLayer(GameTime gameTime)
		{
			// Each row's 900 × 180 backdrop starts 20 right of and 65 above its tower sprite. It
			// is drawn before that row's bar, sprite, icon and label.
			MainGame.spriteBatch.Draw(background, new Rectangle((int)warriorSprite.Position.X + 20, (int)warriorSprite.Position.Y - 65, 900, 180), Color.White);
			MainGame.spriteBatch.Draw(background, new Rectangle((int)archerSprite.Position.X + 20, (int)archerSprite.Position.Y - 65, 900, 180), Color.White);
			MainGame.spriteBatch.Draw(background, new Rectangle((int)bomberSprite.Position.X + 20, (int)bomberSprite.Position.Y - 65, 900, 180), Color.White);
			MainGame.spriteBatch.Draw(background, new Rectangle((int)wizardSprite.Position.X + 20, (int)wizardSprite.Position.Y - 65, 900, 180), Color.White);

			progressWarrior.Draw(gameTime, MainGame.spriteBatch);
			progressArcher.Draw(gameTime, MainGame.spriteBatch);
			progressBomber.Draw(gameTime, MainGame.spriteBatch);
			progressWizard.Draw(gameTime, MainGame.spriteBatch);

			MainGame.spriteBatch.Draw(warriorSprite);
			MainGame.spriteBatch.Draw(archerSprite);
			MainGame.spriteBatch.Draw(bomberSprite);
			MainGame.spriteBatch.Draw(wizardSprite);
			MainGame.spriteBatch.Draw(gameStars);

			MainGame.spriteBatch.Draw(icoWarrior);
			MainGame.spriteBatch.Draw(icoArcher);
			MainGame.spriteBatch.Draw(icoBomber);
			MainGame.spriteBatch.Draw(icoWizard);

			MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, "+" + MainGame.gameStatusStorage.gameStatus.DamagePercent_WarriorTower + "%", MainGame.TextBorderColor, MainGame.DefaultTextColor, iconsScale, 0, warriorSprite.Position + percentOffset, Vector2.Zero, SpriteBatchExtension.TextStyle.Bordered);
			MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, "+" + MainGame.gameStatusStorage.gameStatus.DamagePercent_ArcherTower + "%", MainGame.TextBorderColor, MainGame.DefaultTextColor, iconsScale, 0, archerSprite.Position + percentOffset, Vector2.Zero, SpriteBatchExtension.TextStyle.Bordered);
			MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, "+" + MainGame.gameStatusStorage.gameStatus.DamagePercent_BomberTower + "%", MainGame.TextBorderColor, MainGame.DefaultTextColor, iconsScale, 0, bomberSprite.Position + percentOffset, Vector2.Zero, SpriteBatchExtension.TextStyle.Bordered);
			MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, "+" + MainGame.gameStatusStorage.gameStatus.DamagePercent_WizardTower + "%", MainGame.TextBorderColor, MainGame.DefaultTextColor, iconsScale, 0, wizardSprite.Position + percentOffset, Vector2.Zero, SpriteBatchExtension.TextStyle.Bordered);
			// This shows free stars over total stars, e.g. "5/45" after spending 15 of 20 earned
			// out of 45.
			MainGame.spriteBatch.DrawTextLine(MainGame.bronicFont, GetFreeStars().ToString() + "/" + totalStars, Color.Black, Color.White, Scale, 0, starsPosition, Vector2.Zero, SpriteBatchExtension.TextStyle.BulgedIn);
			base.DrawSubLayer(gameTime);
		}
	}
}
