/*
 * Picks one of seven volume levels on a strip split into six sections. Update turns a held left
 * press over the strip into a level, reports the new volume through setValue and plays the button
 * sound. Draw shows that level's row from a sheet of stacked rows.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Managers.Input;


namespace Daldetia
{
    public class Slider : Sprite
    {
        public delegate void SetValue(float volume);
        public SetValue setValue;
        float sectionLength;//длинна одного сектора
        /// <summary>
        /// Level 0 to 6: 0 is full volume and 6 is silence, and Draw also uses it to pick its row.
        /// </summary>
        int posVolume;
        float volStep;

		public Slider(Vector2 position,Sprite parent=null,float volume=0.5f) : base(MainGame.content.Load<Texture2D>("Textures\\General\\soundlevel"), position,parent, new Vector2(800,138))
        {
            sectionLength =Size.X/6 ;//длинна одного сектора
            volStep = 1f / 6f;

            // Rounds the volume up to whole steps and inverts it, so a volume of 0 gives level 6.
            posVolume =Math.Max(0, Math.Min(6, 6 - (int)((volume % volStep) > 0 ? (volume / volStep) + 1 : (volume / volStep))));
        }

        public void Off()
        {
            // Changes only the shown level; setValue is not called.
            posVolume = 6;
        }


        
        public void Update(GameTime gameTime)
        {
          

            int newposVol = posVolume;
			Vector2 pos = MainGame.inputManager.GetPointToScreen();

            if (this.Focused() && MainGame.inputManager.MouseButtonIsDown(MouseButtons.Left))
            {
                float pointerOffset = (pos.X ) - (Position.X - (Origin.X)) +MainGame.mouseOffset.X;
                // E.g. an offset of 400 on the 800-wide strip is 3 sections, giving level 3 and
                // volume 0.5; the left edge gives 6 and the right edge 0.
                newposVol = Math.Max(0,Math.Min(6, 6 - (int)(Math.Round(pointerOffset / sectionLength))));

            }
            if (newposVol != posVolume)
            {
                posVolume = newposVol;
                float volume = 1 - posVolume * volStep;
                if (volume < 0) volume = 0;
                if (volume > 1) volume = 0;
                if(setValue!=null)
                setValue(volume);
                MainGame.audioManager.PlaySound("button");
            }
            
        }

        public void Draw(GameTime gameTime)
        {
            Rectangle source = new Rectangle(0, (int)(posVolume * Size.Y), (int)Size.X, (int)Size.Y);
            MainGame.spriteBatch.Draw(Texture, Position, source, Color.White, 0f,Origin,Vector2.One, SpriteEffects.None, 0f);
        }

    }
}
