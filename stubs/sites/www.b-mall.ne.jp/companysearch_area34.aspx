<tr id="ctl04_TodouhukenRow"><td><strong>L“‡Œ§</strong><ul></ul></td></tr>
