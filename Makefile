# Builds site/, laid out as DNN lays out an install, and serves it (make run) or tests it (make test).
THEME = site/DesktopModules/ContactForm/js/jquery/css/ui-lightness
TEST_PORT = 8091

.PHONY: site run test
site:
	npm ci --no-audit --no-fund
	rm -rf site && mkdir -p site/DesktopModules site/desktopmodules site/Resources/Shared/Scripts/jquery
	dotnet build CytaNia.Modules.ContactForm -c Release -o site/bin
	cp -r stubs/host/. site/
	cp -r CytaNia.Modules.ContactForm/src site/DesktopModules/ContactForm
	cp -r CytaNia.Modules.SEOTags/src site/DesktopModules/CytaNia.Modules.SEOTags
	ln -s ../DesktopModules/CytaNia.Modules.SEOTags site/desktopmodules/cytania.modules.seotags
	cp node_modules/jquery/dist/jquery.min.js node_modules/jquery-ui-dist/jquery-ui.min.js site/Resources/Shared/Scripts/jquery/
	mkdir -p $(THEME)
	cp -r node_modules/jquery-ui-themes/themes/ui-lightness/images $(THEME)/
	cp node_modules/jquery-ui-themes/themes/ui-lightness/jquery-ui.css $(THEME)/jquery-ui-1.8.5.custom.css

run: site
	stubs/serve.sh 8080

test: site
	stubs/serve.sh $(TEST_PORT) & pid=$$!; \
	for i in $$(seq 120); do curl -sf -o /dev/null "http://127.0.0.1:$(TEST_PORT)/Default.aspx?module=ContactForm" && break; sleep 1; done; \
	SITE_URL=http://127.0.0.1:$(TEST_PORT)/ dotnet test tests; rc=$$?; \
	kill $$pid; wait $$pid; exit $$rc
