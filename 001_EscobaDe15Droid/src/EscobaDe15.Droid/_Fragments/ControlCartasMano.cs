/*
 * The player's hand of up to three card fragments, with at most one of them framed as selected.
 * After its layout is inflated, it finds three ControlCarta fragments through the fragment manager
 * and listens to their select and unselect events. Every change of selection goes through
 * SetCartas(bool, bool, bool), which sets each card's frame and keeps cartaSeleccionada in step
 * with it. SetCartas(List) clears the selection and then shows or hides each slot from the list.
 * Most properties pass straight through to the child cards, so they need OnCreateView to have run.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    public class ControlCartasMano : Fragment, ICartasMano
    {
        View view;

        ControlCarta Carta1;
        ControlCarta Carta2;
        ControlCarta Carta3;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlCartasMano, container, false);

            // The cards come from the fragment manager rather than from the inflated view. They
            // must already exist here, because their events are wired right below.
            Carta1 = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.cartamano1);
            Carta2 = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.cartamano2);
            Carta3 = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.cartamano3);

            Carta1.CartaSelected += Carta1_Selected;
            Carta2.CartaSelected += Carta2_Selected;
            Carta3.CartaSelected += Carta3_Selected;

            // All three share one handler, since unselecting any card leaves no card selected.
            Carta1.CartaUnSelected += Carta_UnSelected;
            Carta2.CartaUnSelected += Carta_UnSelected;
            Carta3.CartaUnSelected += Carta_UnSelected;

            return view;
        }

        [CustomProperty]
        public bool OcultarCarta1
        {
            get
            {
                // Only Invisible counts as hidden; the setter never uses Gone.
                return Carta1.Visibility == ViewStates.Invisible;
            }
            set
            {
                Carta1.Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
            }
        }
        [CustomProperty]
        public bool OcultarCarta2
        {
            get
            {
                return Carta2.Visibility == ViewStates.Invisible;
            }
            set
            {
                Carta2.Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
            }
        }
        [CustomProperty]
        public bool OcultarCarta3
        {
            get
            {
                return Carta3.Visibility == ViewStates.Invisible;
            }
            set
            {
                Carta3.Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
            }
        }
        [CustomProperty]
        public CartasMano CartaSeleccionada
        {
            get
            {
                return cartaSeleccionada;
            }
            set
            {
                cartaSeleccionada = value;
                // Clears every frame first, so a value other than the three cards, such as
                // Ninguna, leaves nothing selected. SetCartas rewrites cartaSeleccionada, so the
                // field ends up matching the frames rather than the raw value assigned above.
                SetCartas(false, false, false);
                switch (cartaSeleccionada)
                {
                    default:
                        break;
                    case CartasMano.Carta1:
                        SetCartas(true, false, false);
                        break;
                    case CartasMano.Carta2:
                        SetCartas(false, true, false);
                        break;
                    case CartasMano.Carta3:
                        SetCartas(false, false, true);
                        break;
                }
            }
        }
        [CustomProperty]
        public Cartas CartaVisible1
        {
            get
            {
                return Carta1.CartaVisible;
            }
            set
            {
                Carta1.CartaVisible = value;
            }
        }
        [CustomProperty]
        public Cartas CartaVisible2
        {
            get
            {
                return Carta2.CartaVisible;
            }
            set
            {
                Carta2.CartaVisible = value;
            }
        }
        [CustomProperty]
        public Cartas CartaVisible3
        {
            get
            {
                return Carta3.CartaVisible;
            }
            set
            {
                Carta3.CartaVisible = value;
            }
        }

        /// <summary>
        /// Applies the three flags to the cards, skipping any that are not found yet, and records
        /// the first true flag; e.g. (false, true, true) frames cards 2 and 3 but stores Carta2.
        /// </summary>
        void SetCartas(bool C1, bool C2, bool C3)
        {
            if (Carta1 != null)
            {
                Carta1.IsSelected = C1;
            }

            if (Carta2 != null)
            {
                Carta2.IsSelected = C2;
            }

            if (Carta3 != null)
            {
                Carta3.IsSelected = C3;
            }

            if (C1)
                cartaSeleccionada = CartasMano.Carta1;
            else if (C2)
                cartaSeleccionada = CartasMano.Carta2;
            else if (C3)
                cartaSeleccionada = CartasMano.Carta3;
            else
                cartaSeleccionada = CartasMano.Ninguna;
        }

        /// <summary>
        /// Reached after the tapped card has already set its own IsSelected; setting it again only
        /// redraws the frame, while the other two are cleared so a single card stays selected.
        /// </summary>
        private void Carta1_Selected(object sender, EventArgs e)
        {
            SetCartas(true, false, false);
        }
        private void Carta2_Selected(object sender, EventArgs e)
        {
            SetCartas(false, true, false);
        }
        private void Carta3_Selected(object sender, EventArgs e)
        {
            SetCartas(false, false, true);
        }
        private void Carta_UnSelected(object sender, EventArgs e)
        {
            SetCartas(false, false, false);
        }

        CartasMano cartaSeleccionada;

        /// <summary>
        /// Fills the slots in list order, with index 0 going to card 1 and so on. A missing or null
        /// entry hides its slot, entries past the third are ignored, and a null list only clears
        /// the selection and leaves the cards as they were.
        /// </summary>
        public void SetCartas(List<Carta> list)
        {
            cartaSeleccionada = CartasMano.Ninguna;
            SetCartas(false, false, false);

            if (list != null)
            {
                if (list.Count > 0 && list[0] != null)
                {
                    // Goes through the card's CartaVisible, which draws the face or the back
                    // depending on that card's DadaVuelta.
                    CartaVisible1 = list[0].ToEnumCartas();
                    Carta1.Visibility = ViewStates.Visible;
                }
                else
                {
                    Carta1.Visibility = ViewStates.Invisible;
                }

                if (list.Count > 1 && list[1] != null)
                {
                    CartaVisible2 = list[1].ToEnumCartas();
                    Carta2.Visibility = ViewStates.Visible;
                }
                else
                {
                    Carta2.Visibility = ViewStates.Invisible;
                }

                if (list.Count > 2 && list[2] != null)
                {
                    CartaVisible3 = list[2].ToEnumCartas();
                    Carta3.Visibility = ViewStates.Visible;
                }
                else
                {
                    Carta3.Visibility = ViewStates.Invisible;
                }
            }
        }
    }
}
