/*
 * Checks the seeded, read-only RASIC, action and language lookups and the plain create, read,
 * update and delete of resources.
 */
using Entities;
using System.Linq;
using Xunit;

namespace ClientApi.Tests
{
    /// <summary>
    /// Jobs 12 to 14: enumerations, languages and resources.
    /// </summary>
    [Collection("Server")]
    public class LookupTests : ServerTest
    {
        public LookupTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public void Enumerations()
        {
            // Assert.Equal compares the sequences item by item, so both services must return these
            // five names in exactly this order.
            var names = new[] { "Responsible", "Approves", "Supports", "Informed", "Consulted" };
            Assert.Equal(names, new EnumerationService(Url).GetRASICList().Select(r => r.Name));
            Assert.Equal(names, new RASICService(Url).GetRASICList().Select(r => r.Name));
            Assert.NotEmpty(new EnumerationService(Url).GetActionList());
        }

        [Fact]
        public void Languages()
        {
            var s = new LanguageService(Url);
            Assert.Contains(s.GetList(), l => l.Id == "en");
            Assert.Equal("English", s.Get("en").Name);
            Assert.Equal("en", s.GetByCodeWin("1033").Id);
            Assert.Equal("1033", s.GetByCodeWinAlt("en-US").CodeWin);
            // A code that no language has gives error 3.
            Fails(3, () => s.GetByCodeWin("0"));
        }

        [Fact]
        public void Resources()
        {
            var s = new ResourceService(Url);
            var r = s.Create(new Resource { Name = "Printer" });
            r.Name = "Plotter";
            s.Update(r);
            Assert.Equal("Plotter", s.Get(r.Id).Name);
            Assert.Contains(s.GetList(), x => x.Id == r.Id);
            // Once deleted, the resource is gone from the table, so reading it again gives error
            // 3.
            s.Delete(r.Id);
            Fails(3, () => s.Get(r.Id));
        }
    }
}
