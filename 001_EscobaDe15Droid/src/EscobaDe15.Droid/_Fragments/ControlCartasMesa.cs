/*
 * Keeps the table's cards in a model of 22 slots and shows them eleven at a time on one of two
 * pages. cartas holds each slot's card value, objCartas its Carta object and selected its
 * selection flag. Slot i appears on page 0 at grid position i, and slot i+11 appears on page 1 at
 * the same position. Every change to the model ends in RefrescarCartas, which redraws the current
 * page from the arrays. Most changes also call RefrescarBoton, which shows the page button only
 * while page 1 holds cards. Grid images are found by a one-letter tag, starting at 'A' for
 * position 0.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    class ControlCartasMesa : Fragment, ICartasMesa
    {
        /// <summary>
        /// Current page: 0 shows slots 0–10, 1 shows slots 11–21.
        /// </summary>
        int hoja;
        Cartas?[] cartas;
        Carta[] objCartas;
        bool[] selected;

        View view; Button btnNextPrev;
        GridLayout LayoutRoot;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlCartasMesa, container, false);

            btnNextPrev = view.FindViewById<Button>(Resource.Id.btnNextPrev);
            LayoutRoot = view.FindViewById<GridLayout>(Resource.Id.LayoutRoot);

            if (LayoutRoot != null)
            {
                for (int i = 0; i < LayoutRoot.ChildCount; i++)
                {
                    if (LayoutRoot.GetChildAt(i) is ImageView)
                    {
                        ImageView obj = (ImageView)LayoutRoot.GetChildAt(i);
                        obj.Click += (a, b) =>
                        {
                            // The tag letter gives the grid position; e.g. tag 'C' is 67 - 65 = 2,
                            // which toggles slot 2 on page 0 or slot 13 on page 1.
                            int cont = char.Parse(obj.Tag.ToString());
                            cont -= 65;
                            selected[hoja == 0 ? cont : cont + 11] = !selected[hoja == 0 ? cont : cont + 11];
                            RefrescarCartas();
                        };
                    }
                }
            }

            // Flips the page; if page 1 turns out to be empty, RefrescarCartas sends the view back
            // to page 0.
            btnNextPrev.Click += (a, b) => { hoja = hoja == 0 ? 1 : 0; RefrescarCartas(); RefrescarBoton(); };

            return view;
        }

        /// <summary>
        /// Replaces all three arrays, which drops every card and selection, and hides the grid
        /// images. Because cartas is brand new, SetSelected only clears each frame and leaves the
        /// picture unchanged.
        /// </summary>
        private void ResetCartas()
        {
            objCartas = new Carta[22];
            cartas = new Cartas?[22];
            selected = new bool[22];

            for (int i = 0; i < 11; i++)
            {
                ImageView _view = GetCard(i);

                if (_view != null)
                {
                    SetSelected(_view, false, cartas[i]);
                    _view.Visibility = ViewStates.Invisible;
                }
            }
        }

        private void RefrescarBoton()
        {
            if (btnNextPrev != null)
            {
                // The button shows "next" on page 0 and "prev" on page 1.
                btnNextPrev.Visibility = !CartasEnHoja2() ? ViewStates.Invisible : ViewStates.Visible;

                btnNextPrev.SetBackgroundDrawable(ImageSourceHelper.GetDrawable(Resources, hoja == 0 ? "next" : "prev"));
            }
        }

        /// <summary>
        /// Runs before OnCreateView, while LayoutRoot and btnNextPrev are still null. Here GetCard
        /// returns null and RefrescarBoton skips its work, so only the arrays are actually set up.
        /// </summary>
        public ControlCartasMesa()
            : base()
        {
            hoja = 0;
            ResetCartas();
            RefrescarCartas();
            RefrescarBoton();
        }

        private void RefrescarCartas()
        {
            int count = 0;
            // Maps grid position count to slot i; e.g. on page 1, position 0 shows slot 11.
            for (int i = (hoja == 0 ? 0 : 11); i < (hoja == 0 ? 11 : 22); i++)
            {
                SetItem(count, cartas[i]);
                count++;
            }

            // If page 1 has emptied, for example after its last cards were removed, this switches
            // to page 0 and redraws once more. The recursion ends there because hoja is then 0.
            if (hoja == 1)
            {
                if (!CartasEnHoja2())
                {
                    hoja = 0;
                    RefrescarCartas();
                }
            }
        }

        private bool CartasEnHoja2()
        {
            for (int i = 11; i < 22; i++)
            {
                if (cartas[i] != null)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// An empty slot only hides its image and keeps the old picture, because SetSelected
        /// changes the picture only when there is a card.
        /// </summary>
        private void SetItem(int count, Cartas? carta)
        {
            ImageView _view = GetCard(count);

            if (_view != null)
            {
                if (carta != null)
                {
                    _view.Visibility = ViewStates.Visible;
                }
                else
                {
                    _view.Visibility = ViewStates.Invisible;
                }

                SetSelected(_view, selected[hoja == 0 ? count : count + 11], carta);
            }
        }

        private void SetSelected(ImageView imagen, bool seleccionada, Cartas? carta)
        {
            if (carta != null)
                imagen.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, carta.ToString()));

            imagen.SetBackgroundDrawable(seleccionada ? ImageSourceHelper.GetDrawable(Resources, "frame") : ImageSourceHelper.GetDrawable(Resources, "noframe"));
        }

        /// <summary>
        /// Searches the grid children on every call for the tag letter of count; it returns null
        /// before the view exists or when no child has that tag.
        /// </summary>
        private ImageView GetCard(int count)
        {
            if (LayoutRoot != null)
            {
                for (int i = 0; i < LayoutRoot.ChildCount; i++)
                {
                    if (LayoutRoot.GetChildAt(i) is ImageView)
                    {
                        ImageView obj = (ImageView)LayoutRoot.GetChildAt(i);
                        
                        if (obj.Tag.ToString() == ((char)(count + 65)).ToString())
                            return obj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the Carta objects of occupied, selected slots in slot order across both pages, not
        /// just the page on screen.
        /// </summary>
        public List<Carta> CartasSeleccionadas
        {
            get
            {
                List<Carta> _list = new List<Carta>();

                for (int i = 0; i < 22; i++)
                {
                    if (cartas[i] != null && selected[i])
                    {
                        _list.Add(objCartas[i]);
                    }
                }

                return _list;
            }
        }

        /// <summary>
        /// A card whose value is already on the table is ignored. Otherwise the card takes the
        /// first empty slot, so holes left by removed cards are filled first. When all 22 slots are
        /// full, the card is not stored.
        /// </summary>
        public void AgregarCarta(Carta carta)
        {
            if (cartas == null)
                cartas = new Cartas?[22];

            if (!cartas.Any(c => c != null && c.Value == carta.ToEnumCartas()))
            {
                for (int i = 0; i < 22; i++)
                {
                    if (cartas[i] == null)
                    {
                        cartas[i] = carta.ToEnumCartas();
                        objCartas[i] = carta;
                        break;
                    }
                }

                RefrescarCartas();
                RefrescarBoton();
            }
        }

        /// <summary>
        /// Empties every occupied, selected slot and clears its flag; the remaining cards keep
        /// their slots, so gaps can appear.
        /// </summary>
        public void RemoverCartasSeleccionadas()
        {
            for (int i = 0; i < 22; i++)
            {
                if (cartas[i] != null && selected[i])
                {
                    cartas[i] = null;
                    selected[i] = false;
                }
            }

            RefrescarCartas();
            RefrescarBoton();
        }

        /// <summary>
        /// Adds to what is already on the table instead of replacing it. Each card goes through
        /// AgregarCarta, so duplicates are skipped and the view redraws once per card.
        /// </summary>
        public void SetCartas(List<Carta> list)
        {
            foreach (var item in list)
            {
                AgregarCarta(item);
            }
        }

        /// <summary>
        /// Clears all flags, then selects every slot whose value matches a card in the list; cards
        /// that are not on the table are ignored.
        /// </summary>
        public void SetCartasSeleccionadas(List<Carta> list)
        {
            DeseleccionarCartas();

            foreach (var item in list)
            {
                for (int i = 0; i < 22; i++)
                {
                    if (cartas[i] != null && cartas[i].Value == item.ToEnumCartas())
                    {
                        selected[i] = true;
                    }
                }
            }

            RefrescarCartas();
        }

        public void DeseleccionarCartas()
        {
            for (int i = 0; i < 22; i++)
            {
                if (cartas[i] != null)
                {
                    selected[i] = false;
                }
            }

            RefrescarCartas();
        }
    }
}
