/*
 * Runs the actor service against the shared server: login and logout, the token check on every
 * other call, error codes and messages, password change and reset, and actor create, read, update
 * and delete. Each test starts logged in as admin, and Fails asserts the server's error code
 * carried by the client exception.
 */
using Entities;
using System;
using System.Threading.Tasks;
using Xunit;

namespace ClientApi.Tests
{
    /// <summary>
    /// Jobs 1 to 3: login, passwords, actors; and the token and error rules.
    /// </summary>
    [Collection("Server")]
    public class ActorTests : ServerTest
    {
        public ActorTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public async Task LoginAndLogout()
        {
            var actor = await Actors.LoginAsync("admin", "admin");
            Assert.Equal("Administrator", actor.Name);
            // The server builds its reply from Id, Name, LoginId and Token only, so the password
            // never comes back.
            Assert.Null(actor.Pwd);
            Assert.NotNull(actor.Token);
            Assert.Equal(actor.Token, Common.Token);
            Actors.Logout();
            Assert.False(Actors.IsLoggedIn);
            Assert.Null(Common.Token);

            // A login and password pair that matches no actor gives error 1 with this message.
            var ex = Fails(1, () => Actors.Login("admin", "wrong"));
            Assert.Equal("Wrong login or password", ex.Message);
        }

        [Fact]
        public void CallsWithoutValidTokenAreRefused()
        {
            var token = Common.Token;
            Actors.Logout();
            var ex = Fails(2, () => Actors.GetList());
            Assert.Equal("Missing or unknown token", ex.Message);
            // A well-formed token that the server never issued is refused like a missing one,
            // whatever service sends it.
            Common.Token = Guid.NewGuid();
            Fails(2, () => new FolderService(Url).GetRoots());
            // The saved token stays refused because logout removed it from the server's token
            // table; the next test's constructor logs in again.
            Common.Token = token;
            Fails(2, () => Actors.GetList());
        }

        [Fact]
        public void UnknownIdAndUnknownRouteFailWithCodeAndMessage()
        {
            var id = Guid.NewGuid();
            var ex = Fails(3, () => Actors.Get(id));
            Assert.Contains(id.ToString(), ex.Message);
            // Delete looks the row up before any child check, so an unknown folder gives code 3.
            Fails(3, () => new FolderService(Url).Delete(id));
            // A plain 404 without the error headers.
            Assert.Equal("Not Found", Fails(0, () => new ActorService(Url + "/none").GetList()).Message);
        }

        [Fact]
        public void ChangeAndResetPassword()
        {
            string login = "user" + Guid.NewGuid().ToString("N");
            var actor = Actors.Create(new ActorExt { Name = "Pat", LoginId = login, Pwd = "old" });
            // The '/', '?' and '#' go into the URL path, where the server turns an encoded '/'
            // back from %2F; afterwards the old password must no longer work.
            Actors.ChangePassword(login, "old", "new/pw?#1");
            Fails(1, () => Actors.ChangePassword(login, "old", "other"));
            Assert.Equal(actor.Id, Actors.Login(login, "new/pw?#1").Id);

            // After the reset the old password fails and the LoginId works as the password,
            // because reset copies the LoginId into it.
            Actors.ResetPassword(actor.Id);
            Fails(1, () => Actors.Login(login, "new/pw?#1"));
            Assert.Equal(actor.Id, Actors.Login(login, login).Id);
        }

        [Fact]
        public async Task Actors_CreateGetUpdateDelete()
        {
            // No Id is sent, so the server's table makes a new one.
            var actor = Actors.Create(new Actor { Name = "Ann" });
            Assert.NotEqual(Guid.Empty, actor.Id);
            actor.Name = "Anna";
            Actors.Update(actor);
            Assert.Equal("Anna", Actors.Get(actor.Id).Name);
            Assert.Contains(Actors.GetList(), a => a.Id == actor.Id);
            Assert.Contains(await Actors.GetListAsync(), a => a.Id == actor.Id);

            Assert.Equal(actor.Id, Actors.Delete(actor.Id).Id);
            Assert.DoesNotContain(Actors.GetList(), a => a.Id == actor.Id);
        }
    }
}
