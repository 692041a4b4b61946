using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Components
{
  public class FadeBg
  {
      private Texture2D fadeBg;

      private int xFbg;

      private int yFbg;

      #region Initialize

      public FadeBg()
      {
          fadeBg = MainGame.content.Load<Texture2D>(@"Textures\General\fadebg");

          this.xFbg = MainGame.fullScreenRectangle.Width / this.fadeBg.Width + 1;

          this.yFbg = MainGame.fullScreenRectangle.Height / this.fadeBg.Height + 1;
      }

      #endregion

      public void Draw(GameTime gameTime, Color color)
      {
          MainGame.spriteBatch.Draw(fadeBg, MainGame.fullScreenRectangle, color);
      }
  }
}
