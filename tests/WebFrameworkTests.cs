/*
 * Integration tests for the WebFramework site that share one running site through the class
 * fixture. They cover listing, creating through /Home/Create, validation failures, deleting and
 * error logging to the ELMAH page. Each test uses a fresh title so rows from other tests cannot
 * satisfy its checks. None of these requests sends an anti-forgery token.
 */
namespace VelteLix.Tests
{
    using System.Net;

    public class WebFrameworkTests(WebFramework site) : IClassFixture<WebFramework>
    {
        [Fact]
        public async Task Index_lists_the_rows_in_the_database()
        {
            var title = Site.NewTitle();
            // The row goes straight into the database, bypassing the site, to check that the index
            // shows what is stored.
            site.Sql("INSERT INTO SampleModels (Title, Description, Type, TypeId, DateCreated) VALUES (@title, 'd', 0, 0, '2026-01-02')", title);

            Assert.Contains(title, await site.Client.GetStringAsync("/"));
        }

        [Theory]
        [InlineData("0", "CSharp is my favorite, too.")]
        [InlineData("1", "Seriously, it's time to learn a new language.")]
        [InlineData("2", "Hey, I heard HTML 5.1 is on it's way.")]
        public async Task Create_stores_the_type_and_its_description(string type, string description)
        {
            var title = Site.NewTitle();
            // TypeId is sent as 9, yet the stored TypeId must equal Type, so the site derives
            // TypeId and TypeDescription from Type. sqlite3 prints the two columns joined by '|'.
            var response = await site.Send(HttpMethod.Post, "/Home/Create", false, "Title=" + title, "Description=d", "Type=" + type, "TypeId=9", "DateCreated=2026-01-02");
            var json = await Site.Json(response);

            Assert.True(json.GetProperty("status").GetBoolean());
            Assert.Contains(title, json.GetProperty("view").GetString());
            Assert.Equal(type + "|" + description, site.Sql("SELECT TypeId, TypeDescription FROM SampleModels WHERE Title = @title", title));
        }

        [Fact]
        public async Task Create_answers_invalid_input_with_400_and_the_joined_errors()
        {
            // A 21-character title exceeds the 20-character limit and no Description is sent, so
            // the body must hold both messages, in that order, joined by "; ".
            var response = await site.Send(HttpMethod.Post, "/Home/Create", false, "Title=" + new string('x', 21), "Type=0", "DateCreated=2026-01-02");

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal(
                "The field Title must be a string with a maximum length of 20.; The Description field is required.",
                await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task Delete_removes_the_row_and_answers_a_missing_id_with_500()
        {
            var title = Site.NewTitle();
            await site.Send(HttpMethod.Post, "/Home/Create", false, "Title=" + title, "Description=d", "Type=0", "DateCreated=2026-01-02");
            var id = site.IdOf(title);

            // The first delete succeeds and echoes the id. A second delete of the same id must
            // give 500 because the row is gone.
            var json = await Site.Json(await site.Send(HttpMethod.Delete, "/Home/Delete/" + id, false));

            Assert.True(json.GetProperty("status").GetBoolean());
            Assert.Equal(id, json.GetProperty("modelId").GetInt32().ToString());
            Assert.DoesNotContain(title, await site.Client.GetStringAsync("/"));
            Assert.Equal(HttpStatusCode.InternalServerError, (await site.Send(HttpMethod.Delete, "/Home/Delete/" + id, false)).StatusCode);
        }

        [Fact]
        public async Task LogError_logs_the_message_or_a_placeholder_and_redirects_to_the_log()
        {
            var title = Site.NewTitle();
            var response = await site.Send(HttpMethod.Post, "/Home/LogError", false, "message=" + title);
            // An empty message must still be logged, shown by the placeholder text checked below.
            await site.Send(HttpMethod.Post, "/Home/LogError", false, "message=");

            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Equal("/elmah.axd", response.Headers.Location!.OriginalString);
            var log = await site.Client.GetStringAsync("/elmah.axd");
            Assert.Contains(title, log);
            Assert.Contains("Empty error message", log);
        }
    }
}
