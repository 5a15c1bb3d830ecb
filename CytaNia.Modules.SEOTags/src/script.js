// SEOTags: lists the portal's pages and edits a page's title, description and keywords through the
// module's Web API. View.ascx.cs sets portalID, modulePath and the res_ texts before this script.
$(function () {
    var service = modulePath + '/DesktopModules/CytaNia.Modules.SEOTags.WebAPI/API/SEOTags/';
    var pages = $('#ddlPages'), wait = $('#pWait'), stored = {};

    function post(action, data, done) {
        $.ajax({ type: 'POST', url: service + action, contentType: 'application/json', dataType: 'json', data: JSON.stringify(data) })
            .done(done)
            .fail(function (xhr) { wait.text(xhr.responseJSON || xhr.statusText); });
    }

    function show(page) {
        stored = page;
        $('#txtPageTitle').val(page.Title);
        $('#txtPageDescription').val(page.Description);
        $('#txtPageKeywords').val(page.KeyWords);
    }

    wait.text(res_WaitMessage);
    post('GetPortalPages', portalID, function (list) {
        $.each(list, function (i, page) {
            pages.append($('<option>').val(page.TabID).text(page.Indent + page.TabName));
        });
        wait.text('');
    });

    pages.change(function () {
        wait.text(res_WaitProcess);
        post('GetPage', { TabID: pages.val(), PortalID: portalID }, function (page) {
            show(page);
            wait.text('');
        });
    });

    $('[id$=btnUpdate]').click(function () {
        var page = { TabID: pages.val(), PortalID: portalID, Title: $('#txtPageTitle').val(),
            Description: $('#txtPageDescription').val(), KeyWords: $('#txtPageKeywords').val() };
        wait.text(res_WaitUpdate);
        post('UpdatePage', page, function () {
            show(page);
            wait.text(res_UpdateSuccess);
        });
    });

    $('[id$=btnCancel]').click(function () {
        show(stored);
    });
});
