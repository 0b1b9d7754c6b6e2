using System;
using Android.App;
using Xunit;

namespace SellaFen.Tests
{
    // J23: the birth date picker opens the Dramero spinner dialog (CustomDatePickerRenderer), whose chosen date reaches the Forms DatePicker.
    public class J23DatePickerTests
    {
        [Fact]
        public void The_birth_date_is_chosen_in_the_spinner_dialog()
        {
            using (var phone = new HostSession())
            {
                var app = SignedUpUser.SignUp(phone);
                app.Menu();
                app.Tap("Profile");
                phone.WaitFor(s => s.Contains("date \"dteBirthDate\""));
                // The host taps the picker's renderer, turns the shown Dramero dialog's spinners and presses OK.
                app.Date("dteBirthDate", new DateTime(2004, 11, 30));
                phone.WaitFor(s => s.Contains("date \"dteBirthDate\": 2004-11-30"));
                Assert.Empty(Dialog.ShownDialogs);
            }
        }
    }
}
