/*
 * Loads a fade texture and stretches it over the full screen in the tint colour the caller passes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Components
{
  public class FadeBg
  {
      private Texture2D fadeBg;

      private int tileCountX;

      private int tileCountY;

      #region Initialize

      public FadeBg()
      {
          fadeBg = MainGame.content.Load<Texture2D>(@"Textures\General\fadebg");

          // Texture tiles needed to span the screen, plus one; e.g. a 1280 px width with a 256 px
          // texture gives 6.
          this.tileCountX = MainGame.fullScreenRectangle.Width / this.fadeBg.Width + 1;

          this.tileCountY = MainGame.fullScreenRectangle.Height / this.fadeBg.Height + 1;
      }

      #endregion

      public void Draw(GameTime gameTime, Color color)
      {
          MainGame.spriteBatch.Draw(fadeBg, MainGame.fullScreenRectangle, color);
      }
  }
}
