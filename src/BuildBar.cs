/*
 * Runs a build-menu side panel of 24 priced items, drawn as eight labelled rows of three 32-pixel
 * buttons with one extra button below. update turns a left click into PressedButton (row × 3 +
 * column), and draw reads the same index to highlight the chosen button and print its cost.
 * Clicking the extra button row resets the selection to 0 and makes update return 1; all other
 * calls return -1. Both methods share fixed geometry: rows 48 pixels apart starting at screen y
 * 84, not offset by Y, with the first 20 pixels of each row holding its label.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TheNunBoat
{
    class BuildBar : SideBar
    {
        /// <summary>
        /// Cost for each button index. Its 24 entries cover the 8 × 3 grid, and update treats any
        /// index past the end as the extra button.
        /// </summary>
        private int[] values = new int[] { 20,0,0,15,30,45,5,10,15,40,55,85,10,20,30,20,30,50,15,30,55,80,120,200};
        public BuildBar(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override int update(ControlManager cm, int time, int money, Nun activeNun)
        {
            base.update(cm, time, money, activeNun);


            if (cm.LeftMouseClicked)
            {
                if (cm.X > X + 8 && cm.X < X + 104)
                {
                    // Example: cm.X = X + 50 gives 42 / 32 = column 1; the largest accepted value,
                    // X + 103, still gives column 2.
                    int buttonX = (cm.X - (X+8)) / 32;
                    // Offsets 0–20 inside each 48-pixel row land on the label and are ignored;
                    // clicks above y 84 leave a remainder of 0 or less and are ignored too.
                    if ((cm.Y - 84) % 48 > 20)
                    {
                        int buttonY = ((cm.Y - 84) / 48);
                        // Example: cm.Y = 170 gives 86 % 48 = 38, which is on a button, and row 86
                        // / 48 = 1; with column 1 the index is 4, a bed costing 30.
                        PressedButton = buttonY * 3 + buttonX;
                        // Row 8 and below give 24 or more; draw puts the extra button at y 488,
                        // which is 84 + 8 × 48 + 20.
                        if (PressedButton >= values.Length)
                        {
                            PressedButton = 0;
                            return 1;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Each category row follows one pattern: label at 84 + 48k, buttons at 104 + 48k, and item
        /// images inset 8 pixels inside their buttons.
        /// </summary>
        public override void draw(SpriteBatch sb, GraphicsManager gm)
        {
            base.draw(sb, gm);

            sb.DrawString(gm.SmallFont, "Structure:", new Vector2(X+8, 84), Color.White);
            for (int i = 0; i < 3; i++)
            {
                int newGraphic = 0;
                if(PressedButton==i)
                    newGraphic = 1;
                sb.Draw(gm.Buttons[newGraphic], new Vector2(X + 8 + i * 32, 104), Color.White);
            }
            sb.Draw(gm.Tiles[1], new Vector2(X+16, 112), Color.White);
            sb.Draw(gm.Icons[0], new Vector2(X + 48, 112), Color.White);
            sb.Draw(gm.Icons[1], new Vector2(X + 80, 112), Color.White);

            sb.DrawString(gm.SmallFont, "Beds:", new Vector2(X + 8, 132), Color.White);
            for (int i = 0; i < 3; i++)
            {
                int newGraphic = 0;
                if (PressedButton == 3+i)
                    newGraphic = 1;
                sb.Draw(gm.Buttons[newGraphic], new Vector2(X + 8 + i * 32, 152), Color.White);
                // After the first row, the furniture image index is the button index minus 3; for
                // example, button 4 draws Furniture[1].
                sb.Draw(gm.Furniture[i], new Vector2(X + 16 + i * 32, 160), Color.White);
            }

            sb.DrawString(gm.SmallFont, "Chairs:", new Vector2(X + 8, 180), Color.White);
            for (int i = 0; i < 3; i++)
            {
                int newGraphic = 0;
                if (PressedButton == 6 + i)
                    newGraphic = 1;
                sb.Draw(gm.Buttons[newGraphic], new Vector2(X + 8 + i * 32, 200), Color.White);
                sb.Draw(gm.Furniture[3+i], new Vector2(X + 16 + i * 32, 208), Color.White);
            }

            sb.DrawString(gm.SmallFont, "Fridges:", new Vector2(X + 8, 228), Color.White);
            for (int i = 0; i < 3; i++)
            {
                int newGraphic = 0;
                if (PressedButton == 9 + i)
                    newGraphic = 1;
                
                sb.Draw(gm.Buttons[newGraphic], new Vector2(X + 8 + i * 32, 248), Color.White);

                sb.Draw(gm.Furniture[6 + i], new Vector2(X + 16 + i * 32, 256), Color.White);
            }

            sb.DrawString(gm.SmallFont, "Toilets:", new Vector2(X + 8, 276), Color.White);
            for (int i = 0; i < 3; i++)
            {
                int newGraphic = 0;
                if (PressedButton == 12 + i)
                    newGraphic = 1;
                
                sb.Draw(gm.Buttons[newGraphic], new Vector2(X + 8 + i * 32, 296), Color.White);

                sb.Draw(gm.Furniture[9 + i], new Vector2(X + 16 + i * 32, 304), Color.White);
            }

            sb.DrawString(gm.SmallFont, "Electronics:", new Vector2(X + 8, 324), Color.White);
            for (int i = 0; i < 3; i++)
            {
                int newGraphic = 0;
                if (PressedButton == 15 + i)
                    newGraphic = 1;
                sb.Draw(gm.Buttons[newGraphic], new Vector2(X + 8 + i * 32, 344), Color.White);
                sb.Draw(gm.Furniture[12 + i], new Vector2(X + 16 + i * 32, 352), Color.White);
            }

            sb.DrawString(gm.SmallFont, "Hygiene:", new Vector2(X + 8, 372), Color.White);
            for (int i = 0; i < 3; i++)
            {
                int newGraphic = 0;
                if (PressedButton == 18 + i)
                    newGraphic = 1;
                sb.Draw(gm.Buttons[newGraphic], new Vector2(X + 8 + i * 32, 392), Color.White);
                sb.Draw(gm.Furniture[15 + i], new Vector2(X + 16 + i * 32, 400), Color.White);
            }

            sb.DrawString(gm.SmallFont, "Altars:", new Vector2(X + 8, 420), Color.White);
            for (int i = 0; i < 3; i++)
            {
                int newGraphic = 0;
                if (PressedButton == 21 + i)
                    newGraphic = 1;
                sb.Draw(gm.Buttons[newGraphic], new Vector2(X + 8 + i * 32, 440), Color.White);
                sb.Draw(gm.Furniture[18 + i], new Vector2(X + 16 + i * 32, 448), Color.White);
            }
            sb.Draw(gm.Buttons[2], new Vector2(X + 8, 488), Color.White);

            // update leaves PressedButton within 0–23, so this lookup stays in range.
            sb.DrawString(gm.SmallFont, "Cost: $" + values[PressedButton], new Vector2(X + 16, Y + 520), Color.White);

        }
    }
}
