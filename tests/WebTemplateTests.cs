/*
 * Integration tests for the WebTemplate site that share one running site. They cover index and
 * list pages, create, edit and delete on lowercase routes, refusal of invalid input and of a
 * missing anti-forgery token, and error logging. Its JSON answers use success, html, message and
 * id, where WebFramework's use status, view and modelId. The Create and Edit helpers always send
 * the token.
 */
namespace VelteLix.Tests
{
    using System.Net;

    public class WebTemplateTests(WebTemplate site) : IClassFixture<WebTemplate>
    {
        [Fact]
        public async Task Index_and_list_show_the_rows_in_the_database()
        {
            var title = Site.NewTitle();
            site.Sql("INSERT INTO SampleModels (Title, Description, Type, TypeId, DateCreated) VALUES (@title, 'd', 0, 0, '2026-01-02')", title);

            Assert.Contains(title, await site.Client.GetStringAsync("/"));
            var list = await site.Client.GetStringAsync("/home/list");
            Assert.Contains(title, list);
            // The list must be a fragment rendered without a layout, so no "<html" may appear in
            // it.
            Assert.DoesNotContain("<html", list);
        }

        [Theory]
        [InlineData("0", "CSharp is my favorite, too.")]
        [InlineData("1", "Seriously, it's time to learn a new language.")]
        [InlineData("2", "Hey, I heard HTML 5.1 is on it's way.")]
        public async Task Create_stores_the_type_and_its_description(string type, string description)
        {
            var title = Site.NewTitle();
            var json = await Site.Json(await Create(title, type));

            Assert.True(json.GetProperty("success").GetBoolean());
            Assert.Contains(title, json.GetProperty("html").GetString());
            Assert.Equal(type + "|" + description, site.Sql("SELECT TypeId, TypeDescription FROM SampleModels WHERE Title = @title", title));
        }

        [Fact]
        public async Task Create_refuses_invalid_input_and_a_missing_token()
        {
            // The title "x" is within limits but Description is missing, so exactly one message is
            // expected.
            var invalid = await site.Send(HttpMethod.Post, "/home/create", true, "Title=x", "Type=0", "DateCreated=2026-01-02");
            var title = Site.NewTitle();
            // This request is valid except for the absent token. It must fail and store no row,
            // which IdOf shows as empty output.
            var untokened = await site.Send(HttpMethod.Post, "/home/create", false, "Title=" + title, "Description=d", "Type=0", "DateCreated=2026-01-02");

            Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
            Assert.Equal("The Description field is required.", await invalid.Content.ReadAsStringAsync());
            Assert.False(untokened.IsSuccessStatusCode);
            Assert.Equal("", site.IdOf(title));
        }

        [Fact]
        public async Task Edit_saves_the_change_or_answers_why_not()
        {
            var title = Site.NewTitle();
            await Create(title, "0");
            var id = site.IdOf(title);
            var changed = Site.NewTitle();

            // Three edits run in turn: a valid title change, an empty title, and id 0, which no
            // row has. All three answer JSON, with success false and a message for the two
            // failures.
            var saved = await Site.Json(await Edit("Id=" + id, "Title=" + changed));
            var invalid = await Site.Json(await Edit("Id=" + id, "Title="));
            var missing = await Site.Json(await Edit("Id=0", "Title=" + changed));

            Assert.True(saved.GetProperty("success").GetBoolean());
            Assert.Equal("The model was saved.", saved.GetProperty("message").GetString());
            Assert.Contains(changed, saved.GetProperty("html").GetString());
            Assert.False(invalid.GetProperty("success").GetBoolean());
            Assert.Equal("The Title field is required.", invalid.GetProperty("message").GetString());
            Assert.False(missing.GetProperty("success").GetBoolean());
            // Only the prefix is fixed, because the rest is the error's own message, following the
            // PutFailure format with "model" as the entity.
            Assert.StartsWith("The model could not be saved: ", missing.GetProperty("message").GetString());
        }

        [Fact]
        public async Task Delete_removes_the_row_and_answers_a_missing_id_with_500()
        {
            var title = Site.NewTitle();
            await Create(title, "0");
            var id = site.IdOf(title);

            // Unlike on WebFramework, delete sends the token here. A second delete of the same id
            // must give 500.
            var json = await Site.Json(await site.Send(HttpMethod.Delete, "/home/delete/" + id, true));

            Assert.True(json.GetProperty("success").GetBoolean());
            Assert.Equal(id, json.GetProperty("id").GetInt32().ToString());
            Assert.DoesNotContain(title, await site.Client.GetStringAsync("/home/list"));
            Assert.Equal(HttpStatusCode.InternalServerError, (await site.Send(HttpMethod.Delete, "/home/delete/" + id, true)).StatusCode);
        }

        [Fact]
        public async Task LogError_logs_the_message_and_redirects_to_the_log()
        {
            var title = Site.NewTitle();
            var response = await site.Send(HttpMethod.Post, "/home/logerror", true, "message=" + title);

            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Equal("/elmah.axd", response.Headers.Location!.OriginalString);
            Assert.Contains(title, await site.Client.GetStringAsync("/elmah.axd"));
        }

        /// <summary>
        /// Type is a parameter so that the theory can create each type. Every other field is fixed.
        /// </summary>
        private Task<HttpResponseMessage> Create(string title, string type) =>
            site.Send(HttpMethod.Post, "/home/create", true, "Title=" + title, "Description=d", "Type=" + type, "DateCreated=2026-01-02");

        /// <summary>
        /// The id and title arrive as ready-made name=value fields, so a test can send an empty
        /// title or an unknown id.
        /// </summary>
        private Task<HttpResponseMessage> Edit(string id, string title) =>
            site.Send(HttpMethod.Put, "/home/edit", true, id, title, "Description=d", "Type=1", "DateCreated=2026-01-02");
    }
}
