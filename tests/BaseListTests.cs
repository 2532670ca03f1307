using System.Collections.Generic;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.DataLists;

namespace Zeitplaner.Tests
{
    public class BaseListTests
    {
        [Fact]
        public void NotifyRaisesDataListChangedWithTheItemOrNullForAReload()
        {
            KategorieListe liste = new KategorieListe();
            Kategorie kategorie = new Kategorie("Arbeit");
            liste.Add(kategorie);
            List<Kategorie> gemeldet = new List<Kategorie>();
            liste.DataListChanged += (s, e) => gemeldet.Add(e.Item);

            liste.NotifyDataListChanged(kategorie);
            liste.NotifyDataListChanged();

            Assert.Equal(new[] { kategorie, null }, gemeldet);
        }

        [Fact]
        public void GetItemByIdFindsAndMissesAndRenewIdGivesANewId()
        {
            FarbListe liste = new FarbListe();
            Farbe farbe = new Farbe("Urlaub");
            liste.Add(farbe);
            string alteId = farbe.ID;

            Assert.Same(farbe, liste.GetItemById(alteId));
            farbe.RenewId();
            Assert.NotEqual(alteId, farbe.ID);
            Assert.Null(liste.GetItemById(alteId));
            Assert.Same(farbe, liste.GetItemById(farbe.ID));
        }
    }
}
