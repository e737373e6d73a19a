<tr id="ctl04_TodouhukenRow"><td><strong>•ºŒÉŒ§</strong><ul></ul></td></tr>
